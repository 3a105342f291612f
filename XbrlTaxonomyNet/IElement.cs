namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Элемент обертки таксономии.
    /// </summary>
    public interface IElement : IParentChild
    {
    }
}
