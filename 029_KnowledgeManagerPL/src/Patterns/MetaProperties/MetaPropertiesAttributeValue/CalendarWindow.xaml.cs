using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttributeValue
{
    /// <summary>
    /// Interaction logic for CalendarWindow.xaml
    /// </summary>
    public partial class CalendarWindow : Window
    {
        private DateTime _selectedDate;
        public CalendarWindow()
        {
            InitializeComponent();
        }

        public void Init(DateTime selectedDate)
        {
            // Seeds the result so that OK without touching the navigator returns the date passed
            // in here.
            _selectedDate = selectedDate;
        }

        public DateTime SelectedDate
        {
            get { return _selectedDate; }
        }

        private void dateNavigator1_SelectedDatesChanged(object sender, EventArgs e)
        {
            System.Collections.Generic.IList<DateTime> selectedDates = CalendarNavigator.SelectedDates;
            // Keeps only the first selected date; with a multi-date selection the rest are
            // dropped, and an empty list keeps the previously stored date.
            if (selectedDates.Count > 0)
                _selectedDate = selectedDates[0];
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ThisWindow.DialogResult = true;
            ThisWindow.Close();
        }

        private void CalendarNavigator_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click accepts the dialog just like OK, returning whatever date the last
            // selection change stored.
            ThisWindow.DialogResult = true;
            ThisWindow.Close();
        }
    }
}
