using System.Collections.Generic;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Узел дерева: родитель и содержимое.
    /// </summary>
    public interface IParentChild
    {
        /// <summary>
        /// Родитель
        /// </summary>
        IParentChild Parent { get; set; }
        /// <summary>
        /// Список содержимого
        /// </summary>
        List<IParentChild> Children { get; }
        /// <summary>
        /// Добавить в список содержимого
        /// </summary>
        void AddChild(IParentChild newChild);
        /// <summary>
        /// Удалить из списка содержимого
        /// </summary>
        void RemoveChild(IParentChild newChild);
    }
}
