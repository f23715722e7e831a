/*
 * Lets the user bind a graph node to a term, either an existing engine term or a typed new name
 * with a tag and optional semantic. Init stores the data store, node and graph and loads the
 * embedded TermUserControl from the node, and it must run before Accept, which reads all three. On
 * Accept the control's choice is validated and copied onto the node, the node key is rebuilt
 * through the graph, and the dialog closes with Yes.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.GraphicalArtifactContent.Model;
using Cake.DomainReuser.GraphicalArtifactContent.Properties;
using Cake.Engine;
using System;
using System.Windows.Forms;

namespace Cake.DomainReuser.GraphicalArtifactContent.UserControls
{
    public partial class TermForm : Form
    {
        private DataStore dataStore;
        private Node node;
        private Graph grafico;

        public Node Node
        {
            get { return node; }
            set { this.node = value; }
        }

        public TermForm()
        {
            InitializeComponent();
        }

        public bool Init(DataStore ds, Node node, Graph Grafico)
        {
            bool result = false;

            this.dataStore = ds;
            this.node = node;

            // Succeeds only when the data store, its engine and the node are all present;
            // otherwise the caption and the embedded control are left untouched.
            result = (ds != null && ds.Engine != null && node != null);

            if (result)
            {
                if (node.Term != null)
                {
                    this.Text = node.Term;
                }
                else
                {
                    // A node without a term gets a caption from the resource text and the flow id,
                    // e.g. IdFlow 7 gives the resource text followed by " 7".
                    this.Text = Resources.TERM_NAME + " " + node.IdFlow.ToString();
                }

                // No relation is passed, so the control restores its state only from the node's
                // Edited and IsNewTerm flags.
                result = this.termUserControl.Init(this.dataStore, node, null);
            }

            this.grafico = Grafico;

            return result;
        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            bool result = true;

            // The checks short-circuit, so only the first failing validator shows its message, and
            // no node field changes.
            if (this.ValidateChildren() && termUserControl.validateTerm() && termUserControl.validateTermTag())
            {
                if (termUserControl.Term != null)
                {
                    // A picked engine term wins over any typed name: its code, normalized name,
                    // kind and relationship type are copied.
                    this.node.CodeTerm = termUserControl.Term.InternalCode;
                    this.node.Term = termUserControl.Term.NormalizedName;
                    this.node.TermTag = termUserControl.Term.Kind.DescriptionFormat;
                    this.node.TermTagCode = termUserControl.Term.Kind.InternalCode;
                    if (termUserControl.Term.RSHP_Type != null)
                    {
                        this.node.Semantic = termUserControl.Term.RSHP_Type.NameFormat;
                    }
                    else
                    {
                        this.node.Semantic = null;
                    }
                    this.node.Edited = true;
                    this.node.IsNewTerm = false;
                }
                else
                {
                    // A typed name is looked up lowercased together with its tag; a match means
                    // the name already exists as a term, so it is not added as new.
                    Term term = this.dataStore.Engine.Term(termUserControl.TermName.ToLower(), termUserControl.TermTag, false);

                    if (term == null)
                    {
                        //Nuevo término
                        this.node.CodeTerm = 0;
                        this.node.Term = termUserControl.TermName;
                        if (termUserControl.TermTag != null)
                        {
                            this.node.TermTag = termUserControl.TermTag.DescriptionFormat;
                        }
                        this.node.TermTagCode = termUserControl.TermTag.InternalCode;
                        if (termUserControl.Semantic != null)
                        {
                            this.node.Semantic = termUserControl.Semantic.NameFormat;
                        }
                        else
                        {
                            this.node.Semantic = null;
                        }
                        this.node.Edited = true;
                        this.node.IsNewTerm = true;
                    }
                    else
                    {
                        MessageBox.Show(this.FindForm(), Resources.ERROR_MESSAGE_VALIDATE_TERM_ENGINE,
                                        Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = false;
                    }
                }
                // Runs whenever validation passed, so the key reflects the fields just written.
                this.node.Id = this.grafico.BuildArrayNodeKeyFromNewNode(this.node);
                if (result)
                {
                    // Yes is set only on success; otherwise the dialog stays open for another try.
                    DialogResult = DialogResult.Yes;
                }
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
