// Stands in for the maker's WPF framework (LorsaRa.Common.WPF.Converters): value converters.
namespace LorsaRa.Common.WPF.Converters {
    using LorsaRa.Common.Collections;
    using LorsaRa.Common.Documents;
    using LorsaRa.Data;
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// The first value's document name, with " *" while it is changed; empty for no document.
    /// </summary>
    public class DocumentToNameWithStateConverter : IMultiValueConverter {

        public static readonly DocumentToNameWithStateConverter Instance = new DocumentToNameWithStateConverter();

        public Object Convert( Object[] values, Type targetType, Object parameter, CultureInfo culture ) {
            var document = values[0] as IDocument;
            if (document == null) {
                return String.Empty;
            }
            return document.IsChanged ? document.Name + " *" : document.Name;
        }

        public Object[] ConvertBack( Object value, Type[] targetTypes, Object parameter, CultureInfo culture ) {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Shows a multi-culture text's current value or a subject's name, and turns edited text into a
    /// new value of the bound type, so that the edit goes through the owner's setter.
    /// </summary>
    public class TextToNewValueConverter : IValueConverter {

        public static readonly TextToNewValueConverter Instance = new TextToNewValueConverter();

        public Object Convert( Object value, Type targetType, Object parameter, CultureInfo culture ) {
            var subject = value as Subject;
            return subject != null ? subject.Name : ( value as IMultiCulture<String> ).CurrentOrDefault();
        }

        public Object ConvertBack( Object value, Type targetType, Object parameter, CultureInfo culture ) {
            if (targetType == typeof( Subject )) {
                return new Subject { Name = (String)value };
            }
            return new MultiCulture<String> { Current = (String)value };
        }
    }
}
