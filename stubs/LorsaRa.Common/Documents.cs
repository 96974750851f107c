// Stands in for the maker's framework (LorsaRa.Common.Documents): open documents.
namespace LorsaRa.Common.Documents {
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;

    public interface IDocument : INotifyPropertyChanged {
        Object Data { get; }
        String Name { get; }
        bool IsChanged { get; }
    }

    /// <summary>
    /// The open documents and the current one; IsChanged tells whether any of them is changed.
    /// </summary>
    public class Documents : ObservableCollection<IDocument> {

        private IDocument _current;

        public IDocument Current {
            get { return _current; }
            set {
                _current = value;
                OnPropertyChanged( new PropertyChangedEventArgs( "Current" ) );
            }
        }

        public bool IsChanged {
            get { return this.Any( d => d.IsChanged ); }
        }

        public bool IsEmpty {
            get { return Count == 0; }
        }

        protected override void OnCollectionChanged( NotifyCollectionChangedEventArgs e ) {
            foreach (IDocument document in e.OldItems ?? new IDocument[0]) {
                document.PropertyChanged -= OnDocumentPropertyChanged;
            }
            foreach (IDocument document in e.NewItems ?? new IDocument[0]) {
                document.PropertyChanged += OnDocumentPropertyChanged;
            }
            base.OnCollectionChanged( e );
            OnPropertyChanged( new PropertyChangedEventArgs( "IsChanged" ) );
        }

        private void OnDocumentPropertyChanged( Object sender, PropertyChangedEventArgs e ) {
            if (e.PropertyName == "IsChanged") {
                OnPropertyChanged( new PropertyChangedEventArgs( "IsChanged" ) );
            }
        }
    }
}
