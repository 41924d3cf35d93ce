/*
 * An empty page model that adds no members and only inherits BasePageModel behaviour.
 */
using Rg.Plugins.Popup.Services;
using LANTAVO.Models;
using LANTAVO.Models.DataObjects;
using LANTAVO.PageModels.Base;
using LANTAVO.PopUps;
using Xamarin.Forms;

namespace LANTAVO.PageModels
{
    public class ForgotPasswordPageModel : BasePageModel
    {
        
    }
}
