/*
 * Holds the bindable state for a control that runs a Transformation on an input string and shows
 * the returned lines. Outside code fills in Transformation, Input, Result, the two display
 * strings, the Terms collection and three commands, and each setter raises a change notification
 * by name. RestultIntoAString is the only derived value: it is rebuilt from Result on each read,
 * and the Result setter announces it.
 */
using System.Collections.Generic;
using Privara.Windows.MVVM.ViewModels;
using Privara.Windows.MVVM.Commands;
using System.Collections.ObjectModel;
using Cake.Engine;
using System.Text;
using Cake.DomainReuser.BLL.InverseIndexer;

namespace Cake.DomainReuser.InverseIndexer.PL.Run.RunUserControl
{
    public class RunTestUserControlViewModel : ViewModelBase
    {
        #region Transformationunctions

        private Transformation _Transformation;
        private string _Input;
        private List<string> _Result;
        private string _HeaderMainGroupBox;
        private string _ContentRunButton;
        private CommandBase _SelectTransformationCommand;
        private CommandBase _DeleteTransformationCommand;
        private CommandBase _GenerateRequirementCommand;

        private const string TransformationPropertyName = "Transformation";
        private const string InputPropertyName = "Input";
        private const string ResultPropertyName = "Result";
        private const string RestultIntoAStringPropertyName = "RestultIntoAString";
        private const string HeaderMainGroupBoxPropertyName = "HeaderMainGroupBox";
        private const string ContentRunButtonPropertyName = "ContentRunButton";
        private const string SelectTransformationCommandPropertyName = "SelectTransformationCommand";
        private const string DeleteTransformationCommandPropertyName = "DeleteTransformationCommand";
        private const string GenerateRequirementCommandPropertyName = "GenerateRequirementCommand";

        #endregion


        public Transformation Transformation
        {
            get { return _Transformation; }
            set
            {
                _Transformation = value;
                OnPropertyChanged(TransformationPropertyName);
            }
        }

        public string Input
        {
            get { return _Input; }
            set
            {
                _Input = value;
                OnPropertyChanged(InputPropertyName);
            }
        }
        /// <summary>
        /// The setter raises both Result and RestultIntoAString. Adding items to the existing list
        /// raises neither, so the view updates only when a list is assigned to Result again.
        /// </summary>
        public List<string> Result
        {
            get { return _Result; }
            set
            {
                _Result = value;
                OnPropertyChanged(ResultPropertyName);
                this.OnPropertyChanged(RestultIntoAStringPropertyName);
            }
        }
        /// <summary>
        /// A null Result gives an empty string. Otherwise each item is written followed by a line
        /// break, including the last item, so ["a","b"] becomes "a", break, "b", break, and an
        /// empty list also gives an empty string.
        /// </summary>
        public string RestultIntoAString
        {
            get
            {
                if (Result != null)
                {
                    StringBuilder Str = new StringBuilder();
                    foreach (string item in Result)
                    {
                        Str.AppendLine(item);
                    }


                    return Str.ToString();
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// HeaderMainGroupBox and ContentRunButton hold display text set by the owner. Nothing in
        /// this class fills them, so both stay null until assigned.
        /// </summary>
        public string HeaderMainGroupBox
        {
            get { return _HeaderMainGroupBox; }
            set
            {
                _HeaderMainGroupBox = value;
                this.OnPropertyChanged(HeaderMainGroupBoxPropertyName);
            }
        }
        public string ContentRunButton
        {
            get { return _ContentRunButton; }
            set
            {
                _ContentRunButton = value;
                this.OnPropertyChanged(ContentRunButtonPropertyName);
            }
        }



        /// <summary>
        /// The three commands are assigned from outside and are null until then. Each setter raises
        /// its own name so a bound button picks up the new instance.
        /// </summary>
        public CommandBase SelectTransformationCommand
        {
            get { return _SelectTransformationCommand; }
            set
            {
                _SelectTransformationCommand = value;
                OnPropertyChanged(SelectTransformationCommandPropertyName);
            }
        }
        public CommandBase DeleteTransformationCommand
        {
            get { return _DeleteTransformationCommand; }
            set
            {
                _DeleteTransformationCommand = value;
                OnPropertyChanged(DeleteTransformationCommandPropertyName);
            }
        }
        public CommandBase GenerateRequirementCommand
        {
            get { return _GenerateRequirementCommand; }
            set
            {
                _GenerateRequirementCommand = value;
                OnPropertyChanged(GenerateRequirementCommandPropertyName);
            }
        }


        private const string TermsPropertyName = "Terms";
        private System.Collections.ObjectModel.ObservableCollection<Cake.Engine.IGenericContainer> _Terms;

        /// <summary>
        /// The setter notifies only when a new collection is assigned. Adding or removing terms
        /// inside the collection is reported by the ObservableCollection itself, not by this
        /// property.
        /// </summary>
        public ObservableCollection<IGenericContainer> Terms
        {
            get { return _Terms; }
            set
            {
                _Terms = value;
                OnPropertyChanged(TermsPropertyName);
            }
        }
    }
}
