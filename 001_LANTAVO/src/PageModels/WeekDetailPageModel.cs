/*
 * Shows one training week as a set of tabs. It receives a Tuple of the week, its prebuilt tabs and
 * the index of the tab to open first, as sent by ProgramsListPageModel. Any other Init data is
 * ignored, leaving Tabs null and the title empty.
 */
using FreshMvvm;
using LANTAVO.Models;
using LANTAVO.Models.DataObjects;
using LANTAVO.PageModels.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LANTAVO.PageModels
{
    public class WeekDetailPageModel : BasePageModel
    {
        Week week;
        ObservableCollection<Tab> tabs;
        string title;
        int selectedIndex;
        public ObservableCollection<Tab> Tabs
        {
            get { return tabs; }
            set
            {
                if (Equals(tabs, value))
                    return;

                tabs = value;

                RaisePropertyChanged(nameof(Tabs));
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                if (string.Equals(title, value, System.StringComparison.Ordinal))
                    return;

                title = value;

                RaisePropertyChanged(nameof(Title));
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value)
                    return;

                selectedIndex = value;

                RaisePropertyChanged(nameof(SelectedIndex));
            }
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            // The pattern matches only this exact Tuple type; the item order is week, tabs,
            // selected index.
            if (initData is Tuple<Week, List<Tab>, int> weekData)
            {
                week = weekData.Item1;
                Title = week.Name;
                var weekTabs = weekData.Item2;
                // Each tab gets this page model as its Model so that its ExerciseSelected command
                // can push the exercise detail page.
                foreach (var item in weekTabs)
                {
                    item.Model = this;
                }

                Tabs = new ObservableCollection<Tab>(weekTabs);

                if (Tabs != null)
                {
                    // Tabs are assigned first so the index refers to tabs that already exist when
                    // the view reacts to the change.
                    SelectedIndex = weekData.Item3;
                }
            }
        }
    }
}
