namespace XbrlTaxonomyNet.Aspect
{
    /// <summary>
    /// Делитель единицы измерения. Не поддерживается: AspectUnit прерывается раньше.
    /// </summary>
    public class DivideByAspect
    {
    }
}
