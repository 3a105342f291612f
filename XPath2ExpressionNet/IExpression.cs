using System.Collections.Generic;

namespace XPath2ExpressionNet
{
    /// <summary>
    /// A compiled expression that can be evaluated in a context with variables.
    /// </summary>
    public interface IExpression
    {
        XPath2Value EvaluateExpression(IExpressionContext context, IList<IExpressionVariable> expressionVariables = null);

        T EvaluateExpression<T>(IExpressionContext context, IList<IExpressionVariable> expressionVariables = null);
    }
}
