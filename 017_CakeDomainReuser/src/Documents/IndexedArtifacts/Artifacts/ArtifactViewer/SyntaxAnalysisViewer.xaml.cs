/*
 * Code-behind for a user control built on the base user control; Dispose disposes
 * syntaxAnalysisView and then clears the reference.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using System;
using System.Windows.Controls;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
	/// <summary>
	/// Interaction logic for SyntaxAnalysisViewer.xaml
	/// </summary>
	public partial class SyntaxAnalysisViewer : KnowledgeManagerBaseUserControlWPF, IDisposable
{
	#region Constructor
	public SyntaxAnalysisViewer()
	{
		InitializeComponent();
	}
	#endregion
	#region IDisposable Members

	public void Dispose()
	{
		if(syntaxAnalysisView != null)
		{
			syntaxAnalysisView.Dispose();
		}
		// Once the field is null, later Dispose calls do nothing.
		syntaxAnalysisView = null;
	}

	#endregion


}


}
