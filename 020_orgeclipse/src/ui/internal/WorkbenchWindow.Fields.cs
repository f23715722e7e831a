namespace org.eclipse.ui.@internal
{
	/// <summary>
	/// The state behind the dynamic-binding helpers: one cached handle or class literal per helper, and the caller id
	/// the runtime's lookups take.
	/// </summary>
	public partial class WorkbenchWindow
	{
		private static ikvm.@internal.CallerID callerId;

		private static IKVM.Runtime.MHV<object, object> saveHandlerLoggerSetter;

		private static IKVM.Runtime.MHV<object, java.lang.Class, object> contextClassSetter;

		private static java.lang.Class contextServiceClass;

		private static IKVM.Runtime.MH<object, string, object> contextGetter;

		private static IKVM.Runtime.MHV<object, string> activateContextMethod;

		private static IKVM.Runtime.MH<object, java.util.Collection> activeContextIdsGetter;

		private static IKVM.Runtime.MH<object> popExecutionContextMethod;

		private static IKVM.Runtime.MHV<object, object> injectMethod;

		private static IKVM.Runtime.MH<object> leftSideGetter;

		private static IKVM.Runtime.MH<object, object, object, object> trimBarGetter;

		private static IKVM.Runtime.MH<object> rightSideGetter;

		private static IKVM.Runtime.MH<object, object> trimmedWindowWidgetGetter;

		private static IKVM.Runtime.MH<object, object> mainMenuGetter;

		private static java.lang.Class menuClass;

		private static IKVM.Runtime.MH<object, java.lang.Class, object> createModelElementMethod;

		private static IKVM.Runtime.MHV<object, string> menuElementIdSetter;

		private static IKVM.Runtime.MH<object, object, object, object> rendererGetter;

		private static java.lang.Class menuManagerRendererClass;

		private static IKVM.Runtime.MHV<object, object, org.eclipse.jface.action.MenuManager> linkMenuToManagerMethod;

		private static IKVM.Runtime.MHV<object, object> mainMenuSetter;

		private static IKVM.Runtime.MH<object, object, object, object, object> createGuiMethod;

		private static java.lang.Class ninthInnerClass;

		private static IKVM.Runtime.MH<WorkbenchWindow, object, object, object, object> ninthInnerConstructor;

		private static IKVM.Runtime.MHV<object, object> runAndTrackMethod;

		private static IKVM.Runtime.MH<object, string, object, bool> subscribeMethod;

		private static java.lang.Class perspectiveClass;

		private static IKVM.Runtime.MH<object, object, string, java.lang.Class, java.util.List, java.util.List> findElementsMethod;

		private static java.lang.Class eclipseContextClass;

		private static java.lang.Class perspectiveStackClass;

		private static IKVM.Runtime.MH<object, object> selectedPerspectiveGetter;

		private static IKVM.Runtime.MH<object, string> perspectiveElementIdGetter;

		private static IKVM.Runtime.MH<object, string, object, object> findMethod;

		private static IKVM.Runtime.MHV<object, string> toolControlElementIdSetter;

		private static IKVM.Runtime.MHV<object, string> toolControlContributionUriSetter;

		private static IKVM.Runtime.MH<object, java.util.List> toolControlTagsGetter;

		private static IKVM.Runtime.MH<object, java.util.List> trimBarChildrenGetter;

		private static IKVM.Runtime.MHV<object, bool> toolControlRenderedSetter;

		private static IKVM.Runtime.MH<object, object> toolControlParentGetter;

		private static IKVM.Runtime.MH<object, string> toolControlElementIdGetter;

		private static IKVM.Runtime.MH<object, java.util.List> trimmedWindowTagsGetter;

		private static java.lang.Class osgiEventClass;

		private static IKVM.Runtime.MH<object, string, object> eventPropertyGetter;

		private static IKVM.Runtime.MH<object, object, object> topLevelWindowGetter;

		private static IKVM.Runtime.MH<object, bool> isAddEventMethod;

		private static IKVM.Runtime.MH<object, string, object, bool> eventContainsMethod;

		private static IKVM.Runtime.MH<object, bool> isRemoveEventMethod;

		private static java.lang.Class elementContainerClass;

		private static java.lang.Class uiElementClass;

		private static IKVM.Runtime.MH<object, java.util.List> containerChildrenGetter;

		private static IKVM.Runtime.MH<object, object> positionInfoPositionGetter;

		private static IKVM.Runtime.MH<object, int> positionOrdinalGetter;

		private static IKVM.Runtime.MH<object, int> positionReferenceAsIntegerGetter;

		private static IKVM.Runtime.MH<object, string> positionReferenceGetter;

		private static IKVM.Runtime.MH<object> afterPositionGetter;

		private static IKVM.Runtime.MH<object, string> uiElementIdGetter;

		private static IKVM.Runtime.MH<object, java.util.List> uiElementTagsGetter;

		private static IKVM.Runtime.MH<string, object> parsePositionInfoMethod;

		private static java.lang.Class trimBarClass;

		private static IKVM.Runtime.MH<org.eclipse.core.runtime.IContributor, string> constructPlatformUriMethod;

		private static IKVM.Runtime.MHV<object, string> toolControlContributorUriSetter;

		private static IKVM.Runtime.MH<object> bottomSideGetter;

		private static IKVM.Runtime.MH<object, java.util.List> trimBarsGetter;

		private static IKVM.Runtime.MH<object, string> trimBarElementIdGetter;

		private static IKVM.Runtime.MHV<object, object, org.eclipse.jface.action.IContributionItem> linkMenuToContributionMethod;

		private static IKVM.Runtime.MH<object, java.util.List> menuChildrenGetter;

		private static java.lang.Class menuSeparatorClass;

		private static IKVM.Runtime.MHV<object, bool> menuSeparatorVisibleSetter;

		private static IKVM.Runtime.MHV<object, string> menuSeparatorElementIdSetter;

		private static IKVM.Runtime.MH<object, java.util.List> menuSeparatorTagsGetter;

		private static IKVM.Runtime.MH<object> createOpaqueMenuItemMethod;

		private static IKVM.Runtime.MHV<object, string> menuItemElementIdSetter;

		private static IKVM.Runtime.MHV<object, bool> menuItemVisibleSetter;

		private static IKVM.Runtime.MHV<object, object> setOpaqueItemMethod;

		internal static ikvm.@internal.CallerID GetCallerId()
		{
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}

		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
