using Saxon.Api;
using XPath2ExpressionNet;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Источник данных для вычисления выражений таксономии.
    /// </summary>
    public interface IInformationProvider
    {
        /// <summary>
        /// Таксономия XBRL
        /// </summary>
        ITaxonomyXBRL Taxonomy { get; set; }
        /// <summary>
        /// Документ, в контексте которого вычисляются выражения.
        /// </summary>
        XdmItem InstanceDocument { get; }
        /// <summary>
        /// "Фабрика" xpath выражений
        /// </summary>
        IExpressionFactory ExpressionFactory { get; }
        /// <summary>
        /// "Фабрика" контекста для выполнения выражений xpath
        /// </summary>
        IExpressionContextFactory ExpressionContextFactory { get; }
        /// <summary>
        /// Выполняет выражение xpath
        /// </summary>
        string EvaluateExpression(string expression);
    }
}
