/*
 * A single macro step. Every property setter raises PropertyChanged with the property's own name,
 * so lists bound to a macro's steps refresh when a step is edited. A setter raises the event even
 * when the new value equals the old one.
 */
using System.ComponentModel;

namespace S61.Cmd
{
    /// <summary>
    /// One step of a macro. EventType 2/3 key down/up (KeyValue a virtual-key code), 4/5 mouse
    /// button down/up, 8/9 wheel, 6/10 move to PointX, PointY; Delay in milliseconds.
    /// </summary>
    public class LayerItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// These backing fields are read and written only through their paired properties.
        /// Assigning a field directly would skip the change notification.
        /// </summary>
        private int _keyValue;
        private string _content;
        private string _myContent;
        private int _eventType;
        private int _num;
        private int _delay;
        private int _pointX;
        private int _pointY;

        public int KeyValue { get { return _keyValue; } set { _keyValue = value; OnPropertyChanged("KeyValue"); } }
        public string Content { get { return _content; } set { _content = value; OnPropertyChanged("Content"); } }
        public string MyContent { get { return _myContent; } set { _myContent = value; OnPropertyChanged("MyContent"); } }
        public int EventType { get { return _eventType; } set { _eventType = value; OnPropertyChanged("EventType"); } }
        public int Num { get { return _num; } set { _num = value; OnPropertyChanged("Num"); } }
        public int Delay { get { return _delay; } set { _delay = value; OnPropertyChanged("Delay"); } }
        public int PointX { get { return _pointX; } set { _pointX = value; OnPropertyChanged("PointX"); } }
        public int PointY { get { return _pointY; } set { _pointY = value; OnPropertyChanged("PointY"); } }

        private void OnPropertyChanged(string name)
        {
            // With no handler attached, nothing is raised. The names passed above must match the
            // property names exactly, or bindings will not pick up the change.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
