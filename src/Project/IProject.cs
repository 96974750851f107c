/*
 * Declares a project as a multi-culture named and described item with dynamic properties, plus its
 * supplier, customer and date.
 */
namespace LorsaRa.DesignCenter.Project {
    using LorsaRa.Common;
    using LorsaRa.Common.Collections;
    using LorsaRa.Common.PropertyDefinitions;
    using LorsaRa.Common.Properties;
    using LorsaRa.Common.XML;
    using LorsaRa.Data;
    using LorsaRa.Products;
    using System;

    public interface IProject : IMultiCultureNameDescription, IHaveDynamicProperties {
        Subject Supplier { get; }
        Subject Customer { get; }
        DateTime Date { get; }
    }
}
