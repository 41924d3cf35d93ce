/*
 * Provides the shared base for page models: bindable busy, empty, refresh, load-more and loading
 * flags and texts, a back command, and a store manager taken from the FreshMvvm container. The
 * static Init registers every store implementation against its interface. Each setter returns
 * early when the value is unchanged, so bindings only get PropertyChanged on a real change.
 */
using FreshMvvm;
using LANTAVO.DataStore.Abstraction;
using LANTAVO.DataStore.Implementation;
using LANTAVO.DataStore.Implementation.Stores;
using LANTAVO.DataStore.Abstraction.Stores;
using System;
using Xamarin.Forms;

namespace LANTAVO.PageModels.Base
{
    public class BasePageModel : FreshBasePageModel
    {
        /// <summary>
        /// These backing fields start false (isrefreshing explicitly, the rest by default) and are
        /// written only through their properties so change notifications fire.
        /// </summary>
        bool isbusy,
        _showEmpty,
        isloadmore,
        isrefreshing = false;
        
        /// <summary>
        /// Resolved when each page model is constructed, so Init must have registered IStoreManager
        /// before the first page model is created.
        /// </summary>
        protected IStoreManager StoreManager { get; } = FreshIOC.Container.Resolve<IStoreManager>();

        public Xamarin.Forms.Command BackCommand
        {
            get
            {
                // A new command is built on each read; it pops the current page without modal mode
                // and with animation.
                return new Xamarin.Forms.Command(async () =>
                {
                    await CoreMethods.PopPageModel(false, true);
                });
            }
        }
        public bool IsBusy
        {
            get { return isbusy; }
            set
            {
                // Skipping equal values avoids raising PropertyChanged when a view sets the flag
                // it already shows.
                if (isbusy == value)
                    return;
                isbusy = value;
                RaisePropertyChanged(nameof(IsBusy));
            }
        }
        public bool ShowEmpty
        {
            get { return _showEmpty; }
            set
            {
                if (_showEmpty == value)
                    return;
                _showEmpty = value;
                RaisePropertyChanged(nameof(ShowEmpty));
            }
        }
        public bool IsLoadMore
        {
            get { return isloadmore; }
            set
            {
                if (isloadmore == value)
                    return;
                isloadmore = value;
                RaisePropertyChanged(nameof(IsLoadMore));
            }
        }
        public bool IsRefreshing
        {
            get { return isrefreshing; }
            set
            {
                if (isrefreshing == value)
                    return;
                isrefreshing = value;
                RaisePropertyChanged(nameof(IsRefreshing));
            }
        }

        //Loading Text
        string _loadingtext;
        public string LoadingText
        {
            get { return _loadingtext; }
            set
            {
                if (string.Equals(_loadingtext, value, StringComparison.Ordinal))
                    return;

                _loadingtext = value;

                RaisePropertyChanged(nameof(LoadingText));
            }
        }

        //Loading Text
        string isloadingtext = "Loading";
        /// <summary>
        /// Starts as "Loading" for bindings; compared ordinally, so a change in letter case alone
        /// counts as a change.
        /// </summary>
        public string IsLoadingText
        {
            get { return isloadingtext; }
            set
            {
                if (string.Equals(isloadingtext, value, StringComparison.Ordinal))
                    return;

                isloadingtext = value;

                RaisePropertyChanged(nameof(IsLoadingText));
            }
        }
        //is Loading
        bool isloading;
        public bool IsLoading
        {
            get
            {
                return isloading;
            }
            set
            {
                if (isloading == value)
                    return;

                isloading = value;
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Registers the store manager and the nine entity stores with the container; it must run
        /// before any BasePageModel is constructed.
        /// </summary>
        public static void Init()
        {
            FreshMvvm.FreshIOC.Container.Register<IStoreManager, StoreManager>();
            FreshMvvm.FreshIOC.Container.Register<IEvolutionStore, EvolutionStore>();
            FreshMvvm.FreshIOC.Container.Register<IExerciseStore, ExerciseStore>();
            FreshMvvm.FreshIOC.Container.Register<IFoodStore, FoodStore>();
            FreshMvvm.FreshIOC.Container.Register<IMovementStore, MovementStore>();
            FreshMvvm.FreshIOC.Container.Register<INutritionStore, NutritionStore>();
            FreshMvvm.FreshIOC.Container.Register<IRatingStore, RatingStore>();
            FreshMvvm.FreshIOC.Container.Register<ISeanceStore, SeanceStore>();
            FreshMvvm.FreshIOC.Container.Register<IUserStore, UserStore>();
            FreshMvvm.FreshIOC.Container.Register<IWeekStore, WeekStore>();
        }

    }


}
