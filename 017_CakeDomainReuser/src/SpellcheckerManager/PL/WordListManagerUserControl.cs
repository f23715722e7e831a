using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser.SpellcheckerManager.PL
{
    /// <summary>
    /// A list of words the spell checker keeps (one a line in a text file of DictionariesFolder): the words, a box to
    /// add one, Remove for the ones picked and Save. Leaving with unsaved changes asks first.
    /// </summary>
    public abstract class WordListManagerUserControl : UserControl
    {
        private readonly ListBox words = new ListBox { SelectionMode = SelectionMode.Extended };
        private readonly TextBox newWord = new TextBox();
        private bool changed;

        /// <summary>
        /// Where the spell checker's word lists are kept.
        /// </summary>
        public static string DictionariesFolder { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Knowledge Manager", "Spellchecker");

        protected WordListManagerUserControl(string title)
        {
            DockPanel panel = new DockPanel { Margin = new Thickness(8) };
            TextBlock header = new TextBlock { Text = title, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 8) };
            DockPanel.SetDock(header, Dock.Top);
            panel.Children.Add(header);
            DockPanel add = new DockPanel { Margin = new Thickness(0, 0, 0, 8) };
            Button addButton = new Button { Content = "Add", MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
            addButton.Click += (s, e) => AddWord();
            DockPanel.SetDock(addButton, Dock.Right);
            add.Children.Add(addButton);
            add.Children.Add(newWord);
            DockPanel.SetDock(add, Dock.Top);
            panel.Children.Add(add);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            Button remove = new Button { Content = "Remove", MinWidth = 75 };
            remove.Click += (s, e) => RemoveWords();
            Button save = new Button { Content = "Save", MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
            save.Click += (s, e) => Save();
            buttons.Children.Add(remove);
            buttons.Children.Add(save);
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(words);
            Content = panel;
        }

        /// <summary>
        /// The file the list is kept in.
        /// </summary>
        protected abstract string FileName { get; }

        private string FilePath
        {
            get { return Path.Combine(DictionariesFolder, FileName); }
        }

        /// <summary>
        /// Reads the list again from its file.
        /// </summary>
        public void LoadInternal()
        {
            words.Items.Clear();
            if (File.Exists(FilePath))
            {
                foreach (string word in File.ReadAllLines(FilePath).Where(line => !string.IsNullOrWhiteSpace(line)).Select(line => line.Trim()).Distinct().OrderBy(line => line))
                {
                    words.Items.Add(word);
                }
            }
            changed = false;
        }

        /// <summary>
        /// True when the list can be left: nothing unsaved, or the user saves it or lets the changes go.
        /// </summary>
        public bool CanLeaveDependingOnChanges()
        {
            if (!changed)
            {
                return true;
            }
            MessageBoxResult answer = MessageBox.Show("Save the changes to the list?", Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                                                      MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (answer == MessageBoxResult.Yes)
            {
                Save();
            }
            else if (answer == MessageBoxResult.No)
            {
                LoadInternal();
            }
            return answer != MessageBoxResult.Cancel;
        }

        private void AddWord()
        {
            string word = newWord.Text.Trim();
            if (word.Length > 0 && !words.Items.Contains(word))
            {
                words.Items.Add(word);
                changed = true;
            }
            newWord.Clear();
        }

        private void RemoveWords()
        {
            foreach (object word in words.SelectedItems.Cast<object>().ToList())
            {
                words.Items.Remove(word);
                changed = true;
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(DictionariesFolder);
            File.WriteAllLines(FilePath, words.Items.Cast<string>());
            changed = false;
        }
    }
}
