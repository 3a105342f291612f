/*
 * Wraps a taxonomy parameter and works out its value through XPath for each information provider.
 * Values set by callers are stored per instance document. A value that is missing is evaluated
 * from the select expression each time it is asked for. Evaluation first resolves the other
 * parameters that the expression refers to by calling GetValue on them. It then runs the
 * expression with the enclosing file as base URI, so the parameter must sit under a TaxonomyFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet.Utilities;
using XbrlTaxonomyNet.XML.xbrl_org_2008_variable;
using XPath2ExpressionNet;

namespace XbrlTaxonomyNet
{
    public class Parameter : Resource
    {
        /// <summary>
        /// Keyed by the provider's instance document item, so one parameter can hold different
        /// values for different documents.
        /// </summary>
        Dictionary<Saxon.Api.XdmItem, XPath2Value> _valuesDict = new Dictionary<Saxon.Api.XdmItem, XPath2Value>();
        private XbrlTaxonomyNet.TaxonomyFile file;

        public Parameter(XbrlTaxonomyNet.TaxonomyXBRL taxonomy, extendedParameter par ) : base(taxonomy, par)
        {
            // Only a name in the namespace tested here keeps its namespace; any other name is
            // reduced to its local part with an empty namespace.
            if (par.name.Namespace == "http://parameters")
            {
                this.Name = par.name;
            }
            else
            {
                this.Name = new XmlQualifiedName(par.name.Name);
            }
            // A missing select is stored as an empty string, so Select is never null.
            this.Select = par.select  != null ? par.select : "";
            this.Required = par.required;
            this.As = par.@as;
            
            
        }
        /// <summary>
        /// Имя
        /// </summary>
        public XmlQualifiedName Name { get; set; }
        /// <summary>
        /// Значение по умолчанию
        /// </summary>
        public string Select { get; set; }
        /// <summary>
        /// Обязательный
        /// </summary>
        public bool Required { get; set; }
        /// <summary>
        /// Содержит тип
        /// </summary>
        public XmlQualifiedName As { get; set; }
        /// <summary>
        /// Файл
        /// </summary>
        public TaxonomyFile File { get {
                if (file == null)
                {
                    // Found by walking up to the enclosing file and cached after the first
                    // successful lookup.
                    file = this.GetParentOfType<TaxonomyFile>();
                }
                return file;
            } }
        /// <summary>
        /// Get значение параметра
        /// </summary>
        /// <param name="informationProvider"></param>
        /// <returns></returns>
        public XPath2Value GetValue(IInformationProvider informationProvider) {
            XPath2Value value = null;
            _valuesDict.TryGetValue(informationProvider.InstanceDocument, out value);
            // An evaluated value is returned without being stored, so each call without a stored
            // value evaluates the expression again. A stored null also leads to evaluation.
            if (value == null)
            {
               return EvaluateValue(informationProvider);
            }
            else
                return value;
        }
        /// <summary>
        /// Set  значение параметра
        /// </summary>
        /// <param name="value">Значение</param>
        /// <param name="informationProvider">Источник</param>
        public void SetValue(XPath2Value value, IInformationProvider informationProvider)
        {
            Saxon.Api.XdmItem xdm = informationProvider.InstanceDocument;
            // Setting a document that already has a value replaces it rather than adding a second
            // entry.
            if ( _valuesDict.Keys.Contains(xdm) )
            {
                _valuesDict[xdm] = value;
            }
            else
            {
                _valuesDict.Add(xdm, value);
            }
        }
        /// <summary>
        /// Очистить значения
        /// </summary>
        public void ClearValues() {
            _valuesDict.Clear();
        }
        /// <summary>
        /// Очистить значения для источника
        /// </summary>
        /// <param name="informationProvider">Источник</param>
        public void ClearValue(IInformationProvider informationProvider)
        {
            Saxon.Api.XdmItem xdm = informationProvider.InstanceDocument;
            if (_valuesDict.Keys.Contains(xdm))
            {
                _valuesDict.Remove(xdm);
            }
           
        }
        /// <summary>
        /// Вычисляет выражения XPath2
        /// </summary>
        /// <param name="informationProvider">Источник</param>
        /// <returns>Результат</returns>
        private XPath2Value EvaluateValue(IInformationProvider informationProvider)

        {
            List<IExpressionVariable> paramVariables = new List<IExpressionVariable>();
            //Ищим все параметры в xpath select
            List<string> varPars = Select.GetVariables();
            // Every variable reference in the select is turned into a qualified name and looked up
            // as a parameter. Its value is fetched for the same provider and passed in under that
            // name.
            if (varPars.Any())
            {
                foreach (string par in varPars)
                {
                    XmlQualifiedName qname = null;
                    string prefix = par.GetPrefix();
                    string localName = par.GetLocalName();
                    Parameter prm;
                    // A prefixed reference is resolved through the taxonomy's namespace manager.
                    // An unprefixed one uses the whole string with an empty namespace, which
                    // matches names reduced to their local part in the constructor.
                    if (prefix != string.Empty)
                    {

                        string nameSpace = Taxonomy.NamespaceManager.LookupNamespace(prefix);
                        qname = new XmlQualifiedName(localName, nameSpace);
                    }
                    else
                    {
                        qname = new XmlQualifiedName(par);
                    }
                    prm = Taxonomy.GetParameterByQname(qname);

                    // References that match no parameter are passed over, and the expression is
                    // evaluated without them.
                    if (prm != null)
                    {
                        paramVariables.Add(new XPath2ExpressionVariable(qname, prm.GetValue(informationProvider), false));
                    }
                }
            }
            // The enclosing file's full name is the base URI, so relative references in the
            // expression resolve against that file.
            XPath2ExpressionNet.IExpression expr = informationProvider.ExpressionFactory.GetExpression(Select, File.FullName);
            
            return expr.EvaluateExpression(informationProvider.ExpressionContextFactory.GetExpressionContext(informationProvider.InstanceDocument), paramVariables);
        }
    }
}
