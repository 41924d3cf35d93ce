// Stand-in for the FreshMvvm package (not served here): only the members LANTAVO calls.
using System;
using Xamarin.Forms;

namespace FreshMvvm
{
    public static class FreshPageModelResolver
    {
        /// <summary>
        /// Creates the page model and its page, found by name in the page model's assembly
        /// (X.PageModels.FooPageModel -> X.Pages.FooPage), binds them, then calls Init(initData).
        /// </summary>
        public static Page ResolvePageModel<T>(object initData = null)
            where T : FreshBasePageModel, new()
        {
            var pageModel = new T();
            var modelType = typeof(T);
            var pageName = modelType.Namespace.Replace("PageModels", "Pages") + "."
                + modelType.Name.Substring(0, modelType.Name.Length - "Model".Length);
            var page = (Page)Activator.CreateInstance(modelType.Assembly.GetType(pageName, true));

            page.BindingContext = pageModel;
            pageModel.CurrentPage = page;
            pageModel.CoreMethods = new PageModelCoreMethods(page);
            page.Appearing += pageModel.OnPageAppearing;

            pageModel.Init(initData);
            return page;
        }
    }
}
