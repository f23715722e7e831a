using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.Engine;

namespace KnowledgeManager.PL.Terminology.TranslationColumnsManagement
{
    /// <summary>
    /// The names of the four translation columns of the terms (idiom1 to idiom4), kept as metaproperties of the
    /// engine's headers translation artifact: Save writes the names given (the artifact is added when there is
    /// none) and takes away the ones left blank.
    /// </summary>
    public class ColumnsTranslationManagement : Window
    {
        private static readonly string[] Tags = { "idiom1", "idiom2", "idiom3", "idiom4" };
        private readonly TextBox[] headerTextBoxes = new TextBox[Tags.Length];
        private CAKEEngine engine;

        public ColumnsTranslationManagement()
        {
            Title = "Translation headers";
            Width = 360;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            for (int i = 0; i < Tags.Length; i++)
            {
                panel.Children.Add(new Label { Content = string.Format("Translation {0}:", i + 1) });
                headerTextBoxes[i] = new TextBox { Name = "header" + (i + 1) + "TextBox" };
                panel.Children.Add(headerTextBoxes[i]);
            }
            Button saveButton = new Button { Content = "Save", IsDefault = true, Width = 75, Margin = new Thickness(0, 8, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            saveButton.Click += (sender, e) =>
            {
                Save();
                DialogResult = true;
            };
            panel.Children.Add(saveButton);
            Content = panel;
        }

        /// <summary>
        /// The headers translation artifact (null until one is saved).
        /// </summary>
        public Artifact Artifact { get; private set; }

        /// <summary>
        /// The names of the columns, as the form shows them.
        /// </summary>
        internal string[] Headers
        {
            get { return headerTextBoxes.Select(textBox => textBox.Text).ToArray(); }
            set
            {
                for (int i = 0; i < Tags.Length; i++)
                {
                    headerTextBoxes[i].Text = value != null && i < value.Length ? value[i] : string.Empty;
                }
            }
        }

        /// <summary>
        /// Shows the names the artifact holds (none when there is no artifact).
        /// </summary>
        public bool Init(CAKEEngine engine, Artifact artifact)
        {
            this.engine = engine;
            Artifact = artifact;
            Headers = Tags.Select(tag => Find(tag)?.ValueAsString).ToArray();
            return engine != null;
        }

        /// <summary>
        /// Writes the names into the artifact's metaproperties.
        /// </summary>
        internal void Save()
        {
            if (Artifact == null)
            {
                Artifact = engine.AddArtifact("Headers translation");
                Artifact.ArtifactType = engine.HeadersTranslationArtifactType;
            }
            for (int i = 0; i < Tags.Length; i++)
            {
                Meta meta = Find(Tags[i]);
                string header = headerTextBoxes[i].Text.Trim();
                if (header.Length == 0)
                {
                    meta?.Remove();
                }
                else
                {
                    if (meta == null)
                    {
                        meta = new Meta(Artifact, true, 0) { TagAsString = Tags[i] };
                    }
                    meta.ValueAsString = header;
                }
            }
        }

        private Meta Find(string tag)
        {
            return Artifact?.MetaProperties.FirstOrDefault(meta => meta.TagAsString == tag);
        }
    }
}
