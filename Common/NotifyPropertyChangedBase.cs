using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Common
{
    /// <summary>
    /// Base of view models and data contracts that tell bindings about property changes. The
    /// event is not serialized, so serializable subclasses carry no listeners with them.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
