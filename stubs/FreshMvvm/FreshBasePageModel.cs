// Stand-in for the FreshMvvm package (not served here): only the members LANTAVO calls.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace FreshMvvm
{
    public class FreshBasePageModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public IPageModelCoreMethods CoreMethods { get; set; }

        public Page CurrentPage { get; set; }

        /// <summary>
        /// Called by FreshPageModelResolver with the data passed to the page model.
        /// </summary>
        public virtual void Init(object initData)
        {
        }

        /// <summary>
        /// Called each time the page appears.
        /// </summary>
        protected virtual void ViewIsAppearing(object sender, EventArgs e)
        {
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void OnPageAppearing(object sender, EventArgs e)
        {
            ViewIsAppearing(sender, e);
        }
    }
}
