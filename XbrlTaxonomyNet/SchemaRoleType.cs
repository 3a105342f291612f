using System;
using System.Collections.Generic;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Описывает роль таксономии.
    /// </summary>
    public class SchemaRoleType
    {
        /// <summary>
        /// Идентификатор роли.
        /// </summary>
        public String id { get; set; }
        /// <summary>
        /// Ссылка на роль.
        /// </summary>
        public String roleURI { get; set; }
        /// <summary>
        /// Описание роли.
        /// </summary>
        public String definition { get; set; }

        /// <summary>
        /// Created on first read of usedOn, so usedOn is never null and callers add to the returned
        /// list.
        /// </summary>
        private List<string> _usedOn;
        /// <summary>
        /// Список использовании роли в типах ссылок таксономий.
        /// </summary>
        public List<String> usedOn { get { return _usedOn ?? ( _usedOn = new List<string>());} }
    }
}
