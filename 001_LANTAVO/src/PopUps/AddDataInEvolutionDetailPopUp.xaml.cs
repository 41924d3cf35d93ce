/*
 * Popup page where the user enters a value and picks a date, then sends both as one pair to the
 * add command of its binding context.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using CarouselView.FormsPlugin.Abstractions;
using LANTAVO.Models;
using LANTAVO.CustomRenderer;


using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;




namespace LANTAVO.PopUps
{
    public partial class AddDataInEvolutionDetailPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {

        public AddDataInEvolutionDetailPopUp()
        {
            InitializeComponent();
        }


        void Handle_Tapped(object sender, System.EventArgs e)
        {
            // Focusing touches the UI, so it is queued onto the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                datepicker.Focus();
            });
        }

        void Handle_Clicked(object sender, System.EventArgs e)
        {
            // The text goes unparsed; BindingContext must be an
            // AddDataInEvolutionDetailPopUpModel, or the cast yields null and the call throws.
            Tuple<string, DateTime> paramToValidate = new Tuple<string, DateTime>(ValueToAdd.Text, datepicker.Date);
            (BindingContext as AddDataInEvolutionDetailPopUpModel).AddValueCommand.Execute(paramToValidate);
        }

        void Handle_DateSelected(object sender, Xamarin.Forms.DateChangedEventArgs e)
        {
        }
    }
}
