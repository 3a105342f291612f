/*
 * Command-line sample. It loads a taxonomy from a store folder and an entry point, then prints the
 * concept count, the tables, the parameter values and the members of one dimension. It ends by
 * evaluating an XPath sum over a small inline document. It returns 1 when arguments are missing or
 * loading fails, and 0 otherwise.
 */
using System;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet;
using XPath2ExpressionNet;

namespace Example
{
    /// <summary>
    /// Loads a taxonomy from its entry point and prints what InformationProvider and the XPath factory give.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Both arguments are required; any extra ones are ignored.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- <store folder> <entry point URL>");
                return 1;
            }
            TaxonomyXBRL taxonomy = new TaxonomyXBRL();
            try
            {
                // A load failure is reported by its message only and ends the run with code 1.
                taxonomy.LoadEP(args[0], args[1]);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
            // The provider reads everything through the loaded taxonomy, so it is built only after
            // LoadEP succeeds.
            InformationProvider provider = new InformationProvider { Taxonomy = taxonomy };
            Console.WriteLine($"concepts: {taxonomy.Concepts.Count}");
            foreach (Tuple<string, string> table in provider.ListTables)
            {
                // Each tuple prints Item2 first, with Item1 in parentheses.
                Console.WriteLine($"table: {table.Item2} ({table.Item1})");
            }
            foreach (IExpressionVariable parameter in provider.Parameters)
            {
                // Each parameter's Xdm value is turned into text through XPath2Value.
                Console.WriteLine($"parameter: {parameter.Name} = {new XPath2Value(parameter.GetXdmValue()).GetString()}");
            }
            // The first dimension that a dimension-domain arc starts from.
            DefinitionArc domainArc = taxonomy.Links.SelectMany(l => l.Children).OfType<DefinitionArc>()
                .FirstOrDefault(a => a.arcrole == "http://xbrl.org/int/dim/arcrole/dimension-domain");
            // Without any dimension-domain arc, the member listing is skipped.
            if (domainArc != null)
            {
                // The cast throws if the arc's parent is not a Link, and First() throws if the
                // from label matches no locator in that link.
                Locator dimension = taxonomy.GetElementByLabelInsideLink((Link)domainArc.Parent, domainArc.from).OfType<Locator>().First();
                // First() throws if the locator's href resolves to no concept.
                IConcept concept = taxonomy.GetElementByHref(dimension.href).OfType<IConcept>().First();
                // The dimension is passed as namespace and name joined by a colon; the second
                // argument is null.
                foreach (TupleOpenAspectNode node in provider.GetOpenAspects(concept.Qname.Namespace + ":" + concept.Qname.Name, null))
                {
                    // Prints the Value of the first entry in Item1.Value, followed by Item1's
                    // labels joined with "; ".
                    Console.WriteLine($"member of {concept.Name}: {node.Item1.Value[0].Value} {string.Join("; ", node.Item1.Labels)}");
                }
            }
            XmlDocument order = new XmlDocument();
            // The two items give 2.5 × 4 + 1 × 3 = 13.
            order.LoadXml("<order><item price='2.5' qty='4'/><item price='1' qty='3'/></order>");
            // The order element is the context node, so the item steps below are relative to it.
            IExpressionContext context = new XPath2ExpressionContextFactory().GetExpressionContext(order.DocumentElement);
            // Each item's price times quantity is summed, which prints 13 for the document above.
            Console.WriteLine($"sum(item/(@price * @qty)) = {new XPath2ExpressionFactory().GetExpression("sum(item/(@price * @qty))").EvaluateExpression(context).GetString()}");
            return 0;
        }
    }
}
