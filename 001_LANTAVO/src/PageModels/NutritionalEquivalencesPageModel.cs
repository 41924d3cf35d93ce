/*
 * Lists foods for one macronutrient, and for each shows how much of the food supplies the user's
 * recommended amount. Init maps the row's Kind text to a store category and picks the matching
 * recommended value. LoadData then fetches the first page of foods, and LoadMoreCommand appends
 * further pages, using the shown count as the skip offset. Each fetched food's NutrientAmount is
 * overwritten with the converted figure before display. The page's total count sets IsLoadMore,
 * which gates further loading.
 */
using Microsoft.WindowsAzure.MobileServices;
using LANTAVO.Models;
using LANTAVO.Models.DataObjects;
using LANTAVO.PageModels.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LANTAVO.PageModels
{
    public class NutritionalEquivalencesPageModel : BasePageModel
    {
        MyNutritionListModel _nutritionListModel;
        ObservableCollection<Food> foodCollection;
        string _headerTitle;
        /// <summary>
        /// Recommended grams for the current kind; it is set in Init before any conversion and used
        /// for every page fetched.
        /// </summary>
        int _recommended;
        IEnumerable<Food> foodList;
        List<Food> foodSaveList;
        string category;
        /// <summary>
        /// Blocks a second load-more request from starting while one is still awaiting the store.
        /// </summary>
        bool Loadingmore = false;

        public ObservableCollection<Food> FoodCollection
        {
            get { return foodCollection; }
            set
            {
                if (Equals(foodCollection, value))
                    return;

                foodCollection = value;

                RaisePropertyChanged(nameof(FoodCollection));
            }
        }

        public string HeaderTitle
        {
            get { return _headerTitle; }
            set
            {
                if (string.Equals(_headerTitle, value, System.StringComparison.Ordinal))
                    return;

                _headerTitle = value;

                RaisePropertyChanged(nameof(HeaderTitle));
            }
        }

        int recommended
        {
            get { return _recommended; }
            set
            {
                if (_recommended == value)
                    return;

                _recommended = value;

                RaisePropertyChanged(nameof(recommended));
            }
        }

        public override async void Init(object initData)
        {
            base.Init(initData);

            if (initData is MyNutritionListModel)
            {
                _nutritionListModel = (MyNutritionListModel)initData;

                // For example, "150 GRS" and "PROTEINES" give "POUR 150 GRS DE PROTEINES".
                HeaderTitle = "POUR " + _nutritionListModel.MeasureMent + " DE " + _nutritionListModel.Kind;
                // The three checks compare against the same upper-cased enum names that
                // MyNutritionPageModel wrote into Kind; if Kind matches none of them, category
                // stays null.
                if (_nutritionListModel.Kind == NutritionKind.glucides.ToString().ToUpper())
                {
                    category = "carbohydrate";
                    recommended = _nutritionListModel.Nutrition.RecommendedCarbohydrate;
                }
                
                if (_nutritionListModel.Kind == NutritionKind.proteines.ToString().ToUpper())
                {
                    category = "protein";
                    recommended = _nutritionListModel.Nutrition.RecommendedProtein;
                }

                if (_nutritionListModel.Kind == NutritionKind.lipides.ToString().ToUpper())
                {
                    category = "lipid";
                    recommended = _nutritionListModel.Nutrition.RecommendedLipid;
                }

                // With no matching category nothing is fetched, and the page gets an empty
                // collection.
                if (category != null)
                    await LoadData(category);
                else
                    FoodCollection = new ObservableCollection<Food>();
            }
            else
            {
                FoodCollection = new ObservableCollection<Food>();
            }
            
        }

        /// <summary>
        /// Clears the current list and fetches the first page for a category, converting each item,
        /// saving the items for later pages and setting IsLoadMore from the server's total count.
        /// </summary>
        public async Task LoadData(string category)
        {
            foodList = null;
            FoodCollection = null;
            foodList = await StoreManager.FoodStore.GetItemsByCategoryAsync(category);
            // TotalCount comes from the Azure Mobile Services query result and is the number of
            // matching rows on the server, not the size of this page.
            long totalCount = (foodList as IQueryResultEnumerable<Food>).TotalCount;

            if (foodList != null && foodList.Any())
            {

                foodSaveList = new List<Food>(foodList);

                List<Food> newFoodsCollection = new List<Food>();

                foreach (var food in foodList)
                {
                    // Converts the stored amount into the quantity of this food matching the
                    // recommendation: with recommended 150 and NutrientAmount 25, the result is
                    // 150*100/25 = 600.
                    food.NutrientAmount = (recommended * 100) / food.NutrientAmount;
                    newFoodsCollection.Add(food);
                }

                // For example, a total of 45 with 20 fetched leaves 25 more, so IsLoadMore becomes
                // true; with 20 of 20 it becomes false.
                if (Convert.ToInt32(totalCount) - foodList.Count() > 0)
                    IsLoadMore = true;
                else
                    IsLoadMore = false;

                FoodCollection = new ObservableCollection<Food>(newFoodsCollection);
            }
        }

        public Command LoadMoreCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // It returns at once when no more pages remain or a load is already running;
                    // the flag is set before the first await so a repeated trigger is ignored.
                    if (!IsLoadMore || Loadingmore) return; Loadingmore = true;

                    // The number of items already shown is used as the offset, so the next page
                    // starts right after them.
                    foodList = await StoreManager.FoodStore.GetNextItemsByCategoryAsync(FoodCollection.Count, category);
                    long totalCount = (foodList as IQueryResultEnumerable<Food>).TotalCount;

                    if (foodList != null && foodList.Any())
                    {

                        // foodSaveList keeps every page fetched so far, in order, and is the
                        // source the displayed collection is rebuilt from.
                        foodSaveList.AddRange(foodList);

                        foreach (var food in foodList)
                        {
                            food.NutrientAmount = (recommended * 100) / food.NutrientAmount;
                        }

                        // Replacing the whole collection, rather than adding items, raises one
                        // property change and rebinds the full list.
                        FoodCollection = new ObservableCollection<Food>(foodSaveList);
                        if (Convert.ToInt32(totalCount) - FoodCollection.Count() > 0)
                            IsLoadMore = true;
                        else
                            IsLoadMore = false;

                    }

                    // The guard is released after each completed attempt, including one that
                    // returned no items.
                    Loadingmore = false;
                });
            }
        }

    }
}
