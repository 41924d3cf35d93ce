using LANTAVO.Models;
using Xamarin.Forms;
using Tab = LANTAVO.Models.Tab;
using Xamarin.Forms.Xaml;

namespace LANTAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabView : ContentView
    {
        public TabView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing the selection afterwards lets the same row raise ItemSelected again on its next
        /// tap; the ItemSelected that the clearing raises carries no item and is skipped.
        /// </summary>
        void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var tab = BindingContext as Tab;

            if (tab != null && e.SelectedItem != null)
            {
                tab.ExerciseSelected.Execute(e.SelectedItem);
                (sender as ListView).SelectedItem = null;
            }
        }
    }
}
