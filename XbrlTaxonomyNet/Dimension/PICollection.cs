using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Xml;

namespace XbrlTaxonomyNet.Dimension
{
    /// <summary>
    /// Первичные элементы таксономии: один экземпляр на (ссылка, концепт).
    /// </summary>
    public class PICollection : Dictionary<Tuple<Link, XmlQualifiedName>, PrimaryItem>
    {
        private static readonly ConstructorInfo _piConstructor = typeof(PrimaryItem).GetConstructor(
            BindingFlags.Instance | BindingFlags.NonPublic, null,
            new Type[] { typeof(ITaxonomyXBRL), typeof(PICollection), typeof(Link), typeof(IConcept) }, null);

        /// <summary>
        /// Возвращает первичный элемент по ключу, создавая его при первом обращении. Конструктор
        /// PrimaryItem сам запрашивает здесь дочерние элементы, и при цикле дуг domain-member
        /// запрос приходит к элементу, который еще строится. Поэтому элемент заносится в коллекцию
        /// до вызова конструктора, и такой запрос получает этот же экземпляр.
        /// </summary>
        public PrimaryItem GetPI(ITaxonomyXBRL taxonomy, Link link, IConcept concept)
        {
            Tuple<Link, XmlQualifiedName> key = new Tuple<Link, XmlQualifiedName>(link, concept.Qname);
            PrimaryItem pi;
            if (!TryGetValue(key, out pi))
            {
                pi = (PrimaryItem)RuntimeHelpers.GetUninitializedObject(typeof(PrimaryItem));
                Add(key, pi);
                try
                {
                    _piConstructor.Invoke(pi, new object[] { taxonomy, this, link, concept });
                }
                catch (TargetInvocationException e)
                {
                    // Недостроенный элемент убирается, наружу идет исключение самого конструктора.
                    Remove(key);
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            return pi;
        }
    }
}
