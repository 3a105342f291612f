using System;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Узел открытого аспекта: аспект и его ключ.
    /// </summary>
    public class TupleOpenAspectNode : Tuple<Aspect.Aspect, string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="aspect">Аспект</param>
        /// <param name="key">Ключ узла</param>
        public TupleOpenAspectNode(Aspect.Aspect aspect, string key) : base(aspect, key)
        {
        }
    }
}
