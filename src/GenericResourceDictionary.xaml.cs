namespace LorsaRa.DesignCenter {
    using LorsaRa.Common;
    using LorsaRa.Common.Collections;
    using LorsaRa.Common.WPF;
    using LorsaRa.UI.WPF;
    using LorsaRa.UI.WPF.Documents;
    using System.Windows;
    using DesignCenter.Properties;
    using LorsaRa.DesignCenter.Project;

    // Interaction logic
    public partial class GenericResourceDictionary : ResourceDictionary {
    }
}
