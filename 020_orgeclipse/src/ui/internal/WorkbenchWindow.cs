/*
 * Gives the window code access to Eclipse 4 model, context, event, renderer and OSGi event members
 * through IKVM's dynamic binder, with model objects handled as plain object values. Each helper
 * owns one static cache slot. On first use it looks up a Java member by declaring class name,
 * member name and JVM descriptor, or loads a Class by name, and stores the delegate or Class.
 * Later calls reuse what was stored. Arguments and results pass straight through, so one helper's
 * result can feed the next, as a trim bar from GetTrimBar goes into GetTrimBarChildren. Helpers
 * bind independently, so no call order among them is needed.
 */
namespace org.eclipse.ui.@internal
{
	public partial class WorkbenchWindow : java.lang.Object, IWorkbenchWindow, IPageService, org.eclipse.jface.operation.IRunnableContext, org.eclipse.ui.services.IServiceLocator, org.eclipse.jface.window.IShellProvider
	{
		/// <summary>
		/// Assigns the logger field of a PartServiceSaveHandler object. The descriptor is a bare
		/// field type rather than a parameter list, and the void MHV delegate takes the handler as
		/// the object and the logger as the new value.
		/// </summary>
		internal static void SetSaveHandlerLogger(object handler, object logger)
		{
			// A null slot means the member is not bound yet. If the lookup throws, the assignment
			// never happens, the slot stays null and the next call tries the lookup again.
			if (saveHandlerLoggerSetter == null)
			{
				saveHandlerLoggerSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, object>>(3, "org.eclipse.e4.ui.internal.workbench.PartServiceSaveHandler", "logger", "Lorg.eclipse.e4.core.services.log.Logger;", GetCallerId());
			}
			// The arguments reach the bound member in the order the delegate's type arguments
			// declare: receiver first, then the value.
			saveHandlerLoggerSetter.Invoke(handler, logger);
		}

		/// <summary>
		/// Calls IEclipseContext.set(Class, Object) with context as the receiver, storing value
		/// under a Class key rather than a string name. The delegate's type arguments list the
		/// receiver and then the descriptor's two parameters in order.
		/// </summary>
		internal static void SetContextValue(object context, java.lang.Class key, object value)
		{
			if (contextClassSetter == null)
			{
				contextClassSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, java.lang.Class, object>>(9, "org.eclipse.e4.core.contexts.IEclipseContext", "set", "(Ljava.lang.Class;Ljava.lang.Object;)V", GetCallerId());
			}
			contextClassSetter.Invoke(context, key, value);
		}

		/// <summary>
		/// Loads the EContextService Class once and keeps it in its slot, so repeated calls return
		/// the same Class object without another lookup.
		/// </summary>
		internal static java.lang.Class GetContextServiceClass()
		{
			if (contextServiceClass == null)
			{
				contextServiceClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.ui.services.EContextService", GetCallerId());
			}
			return contextServiceClass;
		}

		/// <summary>
		/// IEclipseContext.get(String) lookup by name. In the MH delegate the last type argument is
		/// the return type, here object for the descriptor's trailing Ljava.lang.Object;, and
		/// whatever get yields is returned unchanged.
		/// </summary>
		internal static object GetContextValue(object context, string name)
		{
			if (contextGetter == null)
			{
				contextGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string, object>>(9, "org.eclipse.e4.core.contexts.IEclipseContext", "get", "(Ljava.lang.String;)Ljava.lang.Object;", GetCallerId());
			}
			return contextGetter.Invoke(context, name);
		}

		/// <summary>
		/// Activates the given context id on an EContextService receiver. MHV is used because the
		/// descriptor ends in V, a void return, so Invoke produces no value.
		/// </summary>
		internal static void ActivateContext(object contextService, string id)
		{
			if (activateContextMethod == null)
			{
				activateContextMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, string>>(9, "org.eclipse.e4.ui.services.EContextService", "activateContext", "(Ljava.lang.String;)V", GetCallerId());
			}
			activateContextMethod.Invoke(contextService, id);
		}

		/// <summary>
		/// The descriptor's empty parameter list "()" means the delegate carries only the receiver.
		/// Its single remaining type argument is the java.util.Collection return, which is handed
		/// back as is.
		/// </summary>
		internal static java.util.Collection GetActiveContextIds(object contextService)
		{
			if (activeContextIdsGetter == null)
			{
				activeContextIdsGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.util.Collection>>(9, "org.eclipse.e4.ui.services.EContextService", "getActiveContextIds", "()Ljava.util.Collection;", GetCallerId());
			}
			return activeContextIdsGetter.Invoke(contextService);
		}

		/// <summary>
		/// The delegate has no parameter types and Invoke gets no arguments, so
		/// HandlerServiceImpl.pop is reached without any receiver. Its ExecutionContexts result is
		/// typed only as object here.
		/// </summary>
		internal static object PopExecutionContext()
		{
			if (popExecutionContextMethod == null)
			{
				popExecutionContextMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object>>(6, "org.eclipse.e4.core.commands.internal.HandlerServiceImpl", "pop", "()Lorg.eclipse.e4.core.commands.internal.HandlerServiceImpl$ExecutionContexts;", GetCallerId());
			}
			return popExecutionContextMethod.Invoke();
		}

		/// <summary>
		/// Invokes ContextInjectionFactory.inject(target, context) with no receiver. Both arguments
		/// map one-to-one onto the descriptor's Object and IEclipseContext parameters.
		/// </summary>
		internal static void InjectContext(object target, object context)
		{
			if (injectMethod == null)
			{
				injectMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, object>>(6, "org.eclipse.e4.core.contexts.ContextInjectionFactory", "inject", "(Ljava.lang.Object;Lorg.eclipse.e4.core.contexts.IEclipseContext;)V", GetCallerId());
			}
			injectMethod.Invoke(target, context);
		}

		/// <summary>
		/// Reads the LEFT constant of SideValue. The descriptor is a bare type with no parameter
		/// list, so this is a field read, and the delegate takes no arguments.
		/// </summary>
		internal static object GetLeftSide()
		{
			if (leftSideGetter == null)
			{
				leftSideGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object>>(2, "org.eclipse.e4.ui.model.application.ui.SideValue", "LEFT", "Lorg.eclipse.e4.ui.model.application.ui.SideValue;", GetCallerId());
			}
			return leftSideGetter.Invoke();
		}

		/// <summary>
		/// EModelService.getTrim with modelService as the receiver, followed by window and side.
		/// For example, GetTrimBar(ms, w, GetRightSide()) asks ms for the right-hand MTrimBar of w.
		/// </summary>
		internal static object GetTrimBar(object modelService, object window, object side)
		{
			if (trimBarGetter == null)
			{
				trimBarGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object, object, object>>(9, "org.eclipse.e4.ui.workbench.modeling.EModelService", "getTrim", "(Lorg.eclipse.e4.ui.model.application.ui.basic.MTrimmedWindow;Lorg.eclipse.e4.ui.model.application.ui.SideValue;)Lorg.eclipse.e4.ui.model.application.ui.basic.MTrimBar;", GetCallerId());
			}
			return trimBarGetter.Invoke(modelService, window, side);
		}

		/// <summary>
		/// RIGHT counterpart of GetLeftSide. It has its own cache slot, so binding one side
		/// constant does not bind the other.
		/// </summary>
		internal static object GetRightSide()
		{
			if (rightSideGetter == null)
			{
				rightSideGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object>>(2, "org.eclipse.e4.ui.model.application.ui.SideValue", "RIGHT", "Lorg.eclipse.e4.ui.model.application.ui.SideValue;", GetCallerId());
			}
			return rightSideGetter.Invoke();
		}

		/// <summary>
		/// Returns the trimmed window's widget. The descriptor's return type is java.lang.Object,
		/// so a caller has to cast it to the toolkit type it expects.
		/// </summary>
		internal static object GetTrimmedWindowWidget(object window)
		{
			if (trimmedWindowWidgetGetter == null)
			{
				trimmedWindowWidgetGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object>>(9, "org.eclipse.e4.ui.model.application.ui.basic.MTrimmedWindow", "getWidget", "()Ljava.lang.Object;", GetCallerId());
			}
			return trimmedWindowWidgetGetter.Invoke(window);
		}

		/// <summary>
		/// Reads the window's MMenu model via getMainMenu. The result is the model element, not a
		/// JFace MenuManager, and is typed as object.
		/// </summary>
		internal static object GetMainMenu(object window)
		{
			if (mainMenuGetter == null)
			{
				mainMenuGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object>>(9, "org.eclipse.e4.ui.model.application.ui.basic.MTrimmedWindow", "getMainMenu", "()Lorg.eclipse.e4.ui.model.application.ui.menu.MMenu;", GetCallerId());
			}
			return mainMenuGetter.Invoke(window);
		}

		/// <summary>
		/// MMenu Class object, which fits the Class parameter of CreateModelElement.
		/// </summary>
		internal static java.lang.Class GetMenuClass()
		{
			if (menuClass == null)
			{
				menuClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.ui.model.application.ui.menu.MMenu", GetCallerId());
			}
			return menuClass;
		}

		/// <summary>
		/// EModelService.createModelElement(Class) with modelService as the receiver. Passing
		/// GetMenuClass() requests a new MMenu, although the declared return type is the broader
		/// MApplicationElement.
		/// </summary>
		internal static object CreateModelElement(object modelService, java.lang.Class elementType)
		{
			if (createModelElementMethod == null)
			{
				createModelElementMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.lang.Class, object>>(9, "org.eclipse.e4.ui.workbench.modeling.EModelService", "createModelElement", "(Ljava.lang.Class;)Lorg.eclipse.e4.ui.model.application.MApplicationElement;", GetCallerId());
			}
			return createModelElementMethod.Invoke(modelService, elementType);
		}

		/// <summary>
		/// setElementId bound against MMenu itself. The separate setters below for MToolControl,
		/// MMenuSeparator and MMenuItem each name their own declaring type and keep their own cache
		/// slot.
		/// </summary>
		internal static void SetMenuElementId(object menu, string id)
		{
			if (menuElementIdSetter == null)
			{
				menuElementIdSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MMenu", "setElementId", "(Ljava.lang.String;)V", GetCallerId());
			}
			menuElementIdSetter.Invoke(menu, id);
		}

		/// <summary>
		/// IRendererFactory.getRenderer(element, parent) with the factory as the receiver. The
		/// descriptor declares an AbstractPartRenderer result, returned here as object.
		/// </summary>
		internal static object GetRenderer(object rendererFactory, object element, object parent)
		{
			if (rendererGetter == null)
			{
				rendererGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object, object, object>>(9, "org.eclipse.e4.ui.workbench.swt.factories.IRendererFactory", "getRenderer", "(Lorg.eclipse.e4.ui.model.application.ui.MUIElement;Ljava.lang.Object;)Lorg.eclipse.e4.ui.internal.workbench.swt.AbstractPartRenderer;", GetCallerId());
			}
			return rendererGetter.Invoke(rendererFactory, element, parent);
		}

		/// <summary>
		/// Class object for MenuManagerRenderer, loaded by name once and then reused.
		/// </summary>
		internal static java.lang.Class GetMenuManagerRendererClass()
		{
			if (menuManagerRendererClass == null)
			{
				menuManagerRendererClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.ui.workbench.renderers.swt.MenuManagerRenderer", GetCallerId());
			}
			return menuManagerRendererClass;
		}

		/// <summary>
		/// Hands the MMenu model and a JFace MenuManager to the renderer's linkModelToManager.
		/// MenuManager is a type this code references directly, so it keeps its real type in the
		/// delegate, while renderer and menu stay object.
		/// </summary>
		internal static void LinkMenuToManager(object renderer, object menu, org.eclipse.jface.action.MenuManager manager)
		{
			if (linkMenuToManagerMethod == null)
			{
				linkMenuToManagerMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, object, org.eclipse.jface.action.MenuManager>>(5, "org.eclipse.e4.ui.workbench.renderers.swt.MenuManagerRenderer", "linkModelToManager", "(Lorg.eclipse.e4.ui.model.application.ui.menu.MMenu;Lorg.eclipse.jface.action.MenuManager;)V", GetCallerId());
			}
			linkMenuToManagerMethod.Invoke(renderer, menu, manager);
		}

		/// <summary>
		/// setMainMenu(MMenu) on the trimmed window. The menu argument must be an MMenu model
		/// element, such as one produced by CreateModelElement with GetMenuClass().
		/// </summary>
		internal static void SetMainMenu(object window, object menu)
		{
			if (mainMenuSetter == null)
			{
				mainMenuSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, object>>(9, "org.eclipse.e4.ui.model.application.ui.basic.MTrimmedWindow", "setMainMenu", "(Lorg.eclipse.e4.ui.model.application.ui.menu.MMenu;)V", GetCallerId());
			}
			mainMenuSetter.Invoke(window, menu);
		}

		/// <summary>
		/// IPresentationEngine.createGui(element, parent, context) with engine as the receiver. The
		/// four delegate inputs are the receiver plus the three descriptor parameters, and the
		/// created object comes back untyped.
		/// </summary>
		internal static object CreateGui(object engine, object element, object parent, object context)
		{
			if (createGuiMethod == null)
			{
				createGuiMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object, object, object, object>>(9, "org.eclipse.e4.ui.workbench.IPresentationEngine", "createGui", "(Lorg.eclipse.e4.ui.model.application.ui.MUIElement;Ljava.lang.Object;Lorg.eclipse.e4.core.contexts.IEclipseContext;)Ljava.lang.Object;", GetCallerId());
			}
			return createGuiMethod.Invoke(engine, element, parent, context);
		}

		/// <summary>
		/// Loads the Class for WorkbenchWindow$9. The $ form is the JVM binary name of a nested
		/// class inside WorkbenchWindow.
		/// </summary>
		internal static java.lang.Class GetNinthInnerClass()
		{
			if (ninthInnerClass == null)
			{
				ninthInnerClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.ui.internal.WorkbenchWindow$9", GetCallerId());
			}
			return ninthInnerClass;
		}

		/// <summary>
		/// Calls the &lt;init&gt; constructor of WorkbenchWindow$9 and returns the new instance.
		/// The descriptor's first parameter is the enclosing WorkbenchWindow, so window comes
		/// first, then the context, the menu and the MenuManagerRenderer.
		/// </summary>
		internal static object CreateNinthInnerInstance(WorkbenchWindow window, object context, object menu, object renderer)
		{
			if (ninthInnerConstructor == null)
			{
				ninthInnerConstructor = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<WorkbenchWindow, object, object, object, object>>(8, "org.eclipse.ui.internal.WorkbenchWindow$9", "<init>", "(Lorg.eclipse.ui.internal.WorkbenchWindow;Lorg.eclipse.e4.core.contexts.IEclipseContext;Lorg.eclipse.e4.ui.model.application.ui.menu.MMenu;Lorg.eclipse.e4.ui.workbench.renderers.swt.MenuManagerRenderer;)V", GetCallerId());
			}
			return ninthInnerConstructor.Invoke(window, context, menu, renderer);
		}

		/// <summary>
		/// IEclipseContext.runAndTrack with context as the receiver. The descriptor fixes the
		/// parameter type, so runnable must be a RunAndTrack instance for the call to bind.
		/// </summary>
		internal static void RunAndTrack(object context, object runnable)
		{
			if (runAndTrackMethod == null)
			{
				runAndTrackMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, object>>(9, "org.eclipse.e4.core.contexts.IEclipseContext", "runAndTrack", "(Lorg.eclipse.e4.core.contexts.RunAndTrack;)V", GetCallerId());
			}
			runAndTrackMethod.Invoke(context, runnable);
		}

		/// <summary>
		/// IEventBroker.subscribe(topic, handler) with eventBroker as the receiver. The
		/// descriptor's trailing Z is a JVM boolean and maps to the bool the delegate returns,
		/// which is passed back unchanged.
		/// </summary>
		internal static bool SubscribeToEvent(object eventBroker, string topic, object handler)
		{
			if (subscribeMethod == null)
			{
				subscribeMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string, object, bool>>(9, "org.eclipse.e4.core.services.events.IEventBroker", "subscribe", "(Ljava.lang.String;Lorg.osgi.service.event.EventHandler;)Z", GetCallerId());
			}
			return subscribeMethod.Invoke(eventBroker, topic, handler);
		}

		/// <summary>
		/// MPerspective Class object, which can serve as the elementType argument of
		/// FindModelElements.
		/// </summary>
		internal static java.lang.Class GetPerspectiveClass()
		{
			if (perspectiveClass == null)
			{
				perspectiveClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.ui.model.application.ui.advanced.MPerspective", GetCallerId());
			}
			return perspectiveClass;
		}

		/// <summary>
		/// EModelService.findElements with modelService as the receiver. The first five type
		/// arguments are the receiver, then searchRoot, id, elementType and tags in descriptor
		/// order, and the final one is the java.util.List result.
		/// </summary>
		internal static java.util.List FindModelElements(object modelService, object searchRoot, string id, java.lang.Class elementType, java.util.List tags)
		{
			if (findElementsMethod == null)
			{
				findElementsMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object, string, java.lang.Class, java.util.List, java.util.List>>(9, "org.eclipse.e4.ui.workbench.modeling.EModelService", "findElements", "(Lorg.eclipse.e4.ui.model.application.ui.MUIElement;Ljava.lang.String;Ljava.lang.Class;Ljava.util.List;)Ljava.util.List;", GetCallerId());
			}
			return findElementsMethod.Invoke(modelService, searchRoot, id, elementType, tags);
		}

		/// <summary>
		/// Class object for IEclipseContext, loaded by name on first call.
		/// </summary>
		internal static java.lang.Class GetEclipseContextClass()
		{
			if (eclipseContextClass == null)
			{
				eclipseContextClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.core.contexts.IEclipseContext", GetCallerId());
			}
			return eclipseContextClass;
		}

		/// <summary>
		/// Class object for MPerspectiveStack, loaded and cached like the other Class helpers.
		/// </summary>
		internal static java.lang.Class GetPerspectiveStackClass()
		{
			if (perspectiveStackClass == null)
			{
				perspectiveStackClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.ui.model.application.ui.advanced.MPerspectiveStack", GetCallerId());
			}
			return perspectiveStackClass;
		}

		/// <summary>
		/// getSelectedElement on an MPerspectiveStack. The result is declared as a plain
		/// MUIElement, not specifically an MPerspective.
		/// </summary>
		internal static object GetSelectedPerspectiveElement(object perspectiveStack)
		{
			if (selectedPerspectiveGetter == null)
			{
				selectedPerspectiveGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object>>(9, "org.eclipse.e4.ui.model.application.ui.advanced.MPerspectiveStack", "getSelectedElement", "()Lorg.eclipse.e4.ui.model.application.ui.MUIElement;", GetCallerId());
			}
			return selectedPerspectiveGetter.Invoke(perspectiveStack);
		}

		/// <summary>
		/// Reads an element id through a binding against MPerspective. This is separate from
		/// GetUiElementId even though both call getElementId, because each lookup names its own
		/// declaring type.
		/// </summary>
		internal static string GetPerspectiveElementId(object perspective)
		{
			if (perspectiveElementIdGetter == null)
			{
				perspectiveElementIdGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.advanced.MPerspective", "getElementId", "()Ljava.lang.String;", GetCallerId());
			}
			return perspectiveElementIdGetter.Invoke(perspective);
		}

		/// <summary>
		/// EModelService.find(id, searchRoot). The id comes before the search root here, while
		/// FindModelElements takes the root first, so the two must not be swapped.
		/// </summary>
		internal static object FindModelElement(object modelService, string id, object searchRoot)
		{
			if (findMethod == null)
			{
				findMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string, object, object>>(9, "org.eclipse.e4.ui.workbench.modeling.EModelService", "find", "(Ljava.lang.String;Lorg.eclipse.e4.ui.model.application.ui.MUIElement;)Lorg.eclipse.e4.ui.model.application.ui.MUIElement;", GetCallerId());
			}
			return findMethod.Invoke(modelService, id, searchRoot);
		}

		/// <summary>
		/// setElementId on an MToolControl, returning nothing.
		/// </summary>
		internal static void SetToolControlElementId(object toolControl, string id)
		{
			if (toolControlElementIdSetter == null)
			{
				toolControlElementIdSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MToolControl", "setElementId", "(Ljava.lang.String;)V", GetCallerId());
			}
			toolControlElementIdSetter.Invoke(toolControl, id);
		}

		/// <summary>
		/// Sets the MToolControl contribution URI. This is a different property from the
		/// contributor URI set by SetToolControlContributorUri.
		/// </summary>
		internal static void SetToolControlContributionUri(object toolControl, string uri)
		{
			if (toolControlContributionUriSetter == null)
			{
				toolControlContributionUriSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MToolControl", "setContributionURI", "(Ljava.lang.String;)V", GetCallerId());
			}
			toolControlContributionUriSetter.Invoke(toolControl, uri);
		}

		/// <summary>
		/// Returns the MToolControl's tags list exactly as getTags provides it.
		/// </summary>
		internal static java.util.List GetToolControlTags(object toolControl)
		{
			if (toolControlTagsGetter == null)
			{
				toolControlTagsGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.util.List>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MToolControl", "getTags", "()Ljava.util.List;", GetCallerId());
			}
			return toolControlTagsGetter.Invoke(toolControl);
		}

		/// <summary>
		/// Children of an MTrimBar. GetTrimBar or GetTrimBars can supply the bar.
		/// </summary>
		internal static java.util.List GetTrimBarChildren(object trimBar)
		{
			if (trimBarChildrenGetter == null)
			{
				trimBarChildrenGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.util.List>>(9, "org.eclipse.e4.ui.model.application.ui.basic.MTrimBar", "getChildren", "()Ljava.util.List;", GetCallerId());
			}
			return trimBarChildrenGetter.Invoke(trimBar);
		}

		/// <summary>
		/// setToBeRendered with a boolean. The descriptor's Z parameter corresponds to the C# bool
		/// in the MHV delegate.
		/// </summary>
		internal static void SetToolControlRendered(object toolControl, bool toBeRendered)
		{
			if (toolControlRenderedSetter == null)
			{
				toolControlRenderedSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, bool>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MToolControl", "setToBeRendered", "(Z)V", GetCallerId());
			}
			toolControlRenderedSetter.Invoke(toolControl, toBeRendered);
		}

		/// <summary>
		/// Parent of an MToolControl, declared as an MElementContainer and returned as object.
		/// </summary>
		internal static object GetToolControlParent(object toolControl)
		{
			if (toolControlParentGetter == null)
			{
				toolControlParentGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MToolControl", "getParent", "()Lorg.eclipse.e4.ui.model.application.ui.MElementContainer;", GetCallerId());
			}
			return toolControlParentGetter.Invoke(toolControl);
		}

		/// <summary>
		/// Reads the element id of an MToolControl through its own binding.
		/// </summary>
		internal static string GetToolControlElementId(object toolControl)
		{
			if (toolControlElementIdGetter == null)
			{
				toolControlElementIdGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MToolControl", "getElementId", "()Ljava.lang.String;", GetCallerId());
			}
			return toolControlElementIdGetter.Invoke(toolControl);
		}

		/// <summary>
		/// Tag list of an MTrimmedWindow, bound separately from the MUIElement and MToolControl tag
		/// getters.
		/// </summary>
		internal static java.util.List GetTrimmedWindowTags(object window)
		{
			if (trimmedWindowTagsGetter == null)
			{
				trimmedWindowTagsGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.util.List>>(9, "org.eclipse.e4.ui.model.application.ui.basic.MTrimmedWindow", "getTags", "()Ljava.util.List;", GetCallerId());
			}
			return trimmedWindowTagsGetter.Invoke(window);
		}

		/// <summary>
		/// Class object for the OSGi Event type.
		/// </summary>
		internal static java.lang.Class GetOsgiEventClass()
		{
			if (osgiEventClass == null)
			{
				osgiEventClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.osgi.service.event.Event", GetCallerId());
			}
			return osgiEventClass;
		}

		/// <summary>
		/// Event.getProperty(name) with osgiEvent as the receiver. The property value is returned
		/// untyped.
		/// </summary>
		internal static object GetEventProperty(object osgiEvent, string name)
		{
			if (eventPropertyGetter == null)
			{
				eventPropertyGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string, object>>(5, "org.osgi.service.event.Event", "getProperty", "(Ljava.lang.String;)Ljava.lang.Object;", GetCallerId());
			}
			return eventPropertyGetter.Invoke(osgiEvent, name);
		}

		/// <summary>
		/// EModelService.getTopLevelWindowFor(element). It yields the MWindow above the element and
		/// is returned as object.
		/// </summary>
		internal static object GetTopLevelWindow(object modelService, object element)
		{
			if (topLevelWindowGetter == null)
			{
				topLevelWindowGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object, object>>(9, "org.eclipse.e4.ui.workbench.modeling.EModelService", "getTopLevelWindowFor", "(Lorg.eclipse.e4.ui.model.application.ui.MUIElement;)Lorg.eclipse.e4.ui.model.application.ui.basic.MWindow;", GetCallerId());
			}
			return topLevelWindowGetter.Invoke(modelService, element);
		}

		/// <summary>
		/// UIEvents.isADD(Event) is invoked with the event as its only argument and no receiver.
		/// The descriptor's Z return becomes bool.
		/// </summary>
		internal static bool IsAddEvent(object osgiEvent)
		{
			if (isAddEventMethod == null)
			{
				isAddEventMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, bool>>(6, "org.eclipse.e4.ui.workbench.UIEvents", "isADD", "(Lorg.osgi.service.event.Event;)Z", GetCallerId());
			}
			return isAddEventMethod.Invoke(osgiEvent);
		}

		/// <summary>
		/// UIEvents.contains(event, propertyName, value) with no receiver. The three arguments
		/// follow the descriptor's parameter order, and the boolean result is returned.
		/// </summary>
		internal static bool EventContains(object osgiEvent, string propertyName, object value)
		{
			if (eventContainsMethod == null)
			{
				eventContainsMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string, object, bool>>(6, "org.eclipse.e4.ui.workbench.UIEvents", "contains", "(Lorg.osgi.service.event.Event;Ljava.lang.String;Ljava.lang.Object;)Z", GetCallerId());
			}
			return eventContainsMethod.Invoke(osgiEvent, propertyName, value);
		}

		/// <summary>
		/// UIEvents.isREMOVE(Event), the removal counterpart of IsAddEvent, with its own binding.
		/// </summary>
		internal static bool IsRemoveEvent(object osgiEvent)
		{
			if (isRemoveEventMethod == null)
			{
				isRemoveEventMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, bool>>(6, "org.eclipse.e4.ui.workbench.UIEvents", "isREMOVE", "(Lorg.osgi.service.event.Event;)Z", GetCallerId());
			}
			return isRemoveEventMethod.Invoke(osgiEvent);
		}

		/// <summary>
		/// Class object for MElementContainer.
		/// </summary>
		internal static java.lang.Class GetElementContainerClass()
		{
			if (elementContainerClass == null)
			{
				elementContainerClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.ui.model.application.ui.MElementContainer", GetCallerId());
			}
			return elementContainerClass;
		}

		/// <summary>
		/// Class object for MUIElement.
		/// </summary>
		internal static java.lang.Class GetUiElementClass()
		{
			if (uiElementClass == null)
			{
				uiElementClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.ui.model.application.ui.MUIElement", GetCallerId());
			}
			return uiElementClass;
		}

		/// <summary>
		/// Children of any MElementContainer. It is bound on the container interface rather than a
		/// concrete model type.
		/// </summary>
		internal static java.util.List GetContainerChildren(object container)
		{
			if (containerChildrenGetter == null)
			{
				containerChildrenGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.util.List>>(9, "org.eclipse.e4.ui.model.application.ui.MElementContainer", "getChildren", "()Ljava.util.List;", GetCallerId());
			}
			return containerChildrenGetter.Invoke(container);
		}

		/// <summary>
		/// PositionInfo.getPosition with positionInfo as the receiver. It yields a Position
		/// constant.
		/// </summary>
		internal static object GetPositionInfoPosition(object positionInfo)
		{
			if (positionInfoPositionGetter == null)
			{
				positionInfoPositionGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object>>(5, "org.eclipse.e4.ui.model.internal.PositionInfo", "getPosition", "()Lorg.eclipse.e4.ui.model.internal.Position;", GetCallerId());
			}
			return positionInfoPositionGetter.Invoke(positionInfo);
		}

		/// <summary>
		/// Position.ordinal() returns an int. For example, if
		/// GetPositionOrdinal(GetPositionInfoPosition(p)) equals
		/// GetPositionOrdinal(GetAfterPosition()), then p's position is AFTER.
		/// </summary>
		internal static int GetPositionOrdinal(object position)
		{
			if (positionOrdinalGetter == null)
			{
				positionOrdinalGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, int>>(5, "org.eclipse.e4.ui.model.internal.Position", "ordinal", "()I", GetCallerId());
			}
			return positionOrdinalGetter.Invoke(position);
		}

		/// <summary>
		/// Reads a PositionInfo's reference as an int through getPositionReferenceAsInteger.
		/// </summary>
		internal static int GetPositionReferenceAsInteger(object positionInfo)
		{
			if (positionReferenceAsIntegerGetter == null)
			{
				positionReferenceAsIntegerGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, int>>(5, "org.eclipse.e4.ui.model.internal.PositionInfo", "getPositionReferenceAsInteger", "()I", GetCallerId());
			}
			return positionReferenceAsIntegerGetter.Invoke(positionInfo);
		}

		/// <summary>
		/// Reads a PositionInfo's reference as the string form returned by getPositionReference.
		/// </summary>
		internal static string GetPositionReference(object positionInfo)
		{
			if (positionReferenceGetter == null)
			{
				positionReferenceGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string>>(5, "org.eclipse.e4.ui.model.internal.PositionInfo", "getPositionReference", "()Ljava.lang.String;", GetCallerId());
			}
			return positionReferenceGetter.Invoke(positionInfo);
		}

		/// <summary>
		/// Reads the AFTER constant of Position as a field, with no arguments.
		/// </summary>
		internal static object GetAfterPosition()
		{
			if (afterPositionGetter == null)
			{
				afterPositionGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object>>(2, "org.eclipse.e4.ui.model.internal.Position", "AFTER", "Lorg.eclipse.e4.ui.model.internal.Position;", GetCallerId());
			}
			return afterPositionGetter.Invoke();
		}

		/// <summary>
		/// getElementId bound on MUIElement, so it accepts any UI model element.
		/// </summary>
		internal static string GetUiElementId(object element)
		{
			if (uiElementIdGetter == null)
			{
				uiElementIdGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.MUIElement", "getElementId", "()Ljava.lang.String;", GetCallerId());
			}
			return uiElementIdGetter.Invoke(element);
		}

		/// <summary>
		/// Tag list of any MUIElement.
		/// </summary>
		internal static java.util.List GetUiElementTags(object element)
		{
			if (uiElementTagsGetter == null)
			{
				uiElementTagsGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.util.List>>(9, "org.eclipse.e4.ui.model.application.ui.MUIElement", "getTags", "()Ljava.util.List;", GetCallerId());
			}
			return uiElementTagsGetter.Invoke(element);
		}

		/// <summary>
		/// PositionInfo.parse(String) with no receiver. The text is the only argument, and the
		/// result is a PositionInfo usable with the position getters above.
		/// </summary>
		internal static object ParsePositionInfo(string text)
		{
			if (parsePositionInfoMethod == null)
			{
				parsePositionInfoMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<string, object>>(6, "org.eclipse.e4.ui.model.internal.PositionInfo", "parse", "(Ljava.lang.String;)Lorg.eclipse.e4.ui.model.internal.PositionInfo;", GetCallerId());
			}
			return parsePositionInfoMethod.Invoke(text);
		}

		/// <summary>
		/// Class object for MTrimBar.
		/// </summary>
		internal static java.lang.Class GetTrimBarClass()
		{
			if (trimBarClass == null)
			{
				trimBarClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.ui.model.application.ui.basic.MTrimBar", GetCallerId());
			}
			return trimBarClass;
		}

		/// <summary>
		/// URIHelper.constructPlatformURI(IContributor) with no receiver. The contributor keeps its
		/// real type because this code references IContributor directly.
		/// </summary>
		internal static string ConstructPlatformUri(org.eclipse.core.runtime.IContributor contributor)
		{
			if (constructPlatformUriMethod == null)
			{
				constructPlatformUriMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<org.eclipse.core.runtime.IContributor, string>>(6, "org.eclipse.e4.ui.internal.workbench.URIHelper", "constructPlatformURI", "(Lorg.eclipse.core.runtime.IContributor;)Ljava.lang.String;", GetCallerId());
			}
			return constructPlatformUriMethod.Invoke(contributor);
		}

		/// <summary>
		/// Sets the MToolControl contributor URI. ConstructPlatformUri can build the string from an
		/// IContributor.
		/// </summary>
		internal static void SetToolControlContributorUri(object toolControl, string uri)
		{
			if (toolControlContributorUriSetter == null)
			{
				toolControlContributorUriSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MToolControl", "setContributorURI", "(Ljava.lang.String;)V", GetCallerId());
			}
			toolControlContributorUriSetter.Invoke(toolControl, uri);
		}

		/// <summary>
		/// Reads the BOTTOM constant of SideValue, for use as the side argument of GetTrimBar.
		/// </summary>
		internal static object GetBottomSide()
		{
			if (bottomSideGetter == null)
			{
				bottomSideGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object>>(2, "org.eclipse.e4.ui.model.application.ui.SideValue", "BOTTOM", "Lorg.eclipse.e4.ui.model.application.ui.SideValue;", GetCallerId());
			}
			return bottomSideGetter.Invoke();
		}

		/// <summary>
		/// Every trim bar of a trimmed window as a java.util.List. Each entry can be passed to
		/// GetTrimBarElementId or GetTrimBarChildren.
		/// </summary>
		internal static java.util.List GetTrimBars(object window)
		{
			if (trimBarsGetter == null)
			{
				trimBarsGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.util.List>>(9, "org.eclipse.e4.ui.model.application.ui.basic.MTrimmedWindow", "getTrimBars", "()Ljava.util.List;", GetCallerId());
			}
			return trimBarsGetter.Invoke(window);
		}

		/// <summary>
		/// Reads the element id of an MTrimBar through its own binding.
		/// </summary>
		internal static string GetTrimBarElementId(object trimBar)
		{
			if (trimBarElementIdGetter == null)
			{
				trimBarElementIdGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.basic.MTrimBar", "getElementId", "()Ljava.lang.String;", GetCallerId());
			}
			return trimBarElementIdGetter.Invoke(trimBar);
		}

		/// <summary>
		/// MenuManagerRenderer.linkModelToContribution with the renderer as the receiver. An
		/// MMenuElement model is paired with a JFace IContributionItem, which keeps its static
		/// type.
		/// </summary>
		internal static void LinkMenuToContribution(object renderer, object menuElement, org.eclipse.jface.action.IContributionItem item)
		{
			if (linkMenuToContributionMethod == null)
			{
				linkMenuToContributionMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, object, org.eclipse.jface.action.IContributionItem>>(5, "org.eclipse.e4.ui.workbench.renderers.swt.MenuManagerRenderer", "linkModelToContribution", "(Lorg.eclipse.e4.ui.model.application.ui.menu.MMenuElement;Lorg.eclipse.jface.action.IContributionItem;)V", GetCallerId());
			}
			linkMenuToContributionMethod.Invoke(renderer, menuElement, item);
		}

		/// <summary>
		/// Children of an MMenu model.
		/// </summary>
		internal static java.util.List GetMenuChildren(object menu)
		{
			if (menuChildrenGetter == null)
			{
				menuChildrenGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.util.List>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MMenu", "getChildren", "()Ljava.util.List;", GetCallerId());
			}
			return menuChildrenGetter.Invoke(menu);
		}

		/// <summary>
		/// Class object for MMenuSeparator.
		/// </summary>
		internal static java.lang.Class GetMenuSeparatorClass()
		{
			if (menuSeparatorClass == null)
			{
				menuSeparatorClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.eclipse.e4.ui.model.application.ui.menu.MMenuSeparator", GetCallerId());
			}
			return menuSeparatorClass;
		}

		/// <summary>
		/// Sets an MMenuSeparator's visible flag. The bool maps to the descriptor's Z.
		/// </summary>
		internal static void SetMenuSeparatorVisible(object separator, bool visible)
		{
			if (menuSeparatorVisibleSetter == null)
			{
				menuSeparatorVisibleSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, bool>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MMenuSeparator", "setVisible", "(Z)V", GetCallerId());
			}
			menuSeparatorVisibleSetter.Invoke(separator, visible);
		}

		/// <summary>
		/// setElementId on an MMenuSeparator.
		/// </summary>
		internal static void SetMenuSeparatorElementId(object separator, string id)
		{
			if (menuSeparatorElementIdSetter == null)
			{
				menuSeparatorElementIdSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MMenuSeparator", "setElementId", "(Ljava.lang.String;)V", GetCallerId());
			}
			menuSeparatorElementIdSetter.Invoke(separator, id);
		}

		/// <summary>
		/// Tag list of an MMenuSeparator.
		/// </summary>
		internal static java.util.List GetMenuSeparatorTags(object separator)
		{
			if (menuSeparatorTagsGetter == null)
			{
				menuSeparatorTagsGetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.util.List>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MMenuSeparator", "getTags", "()Ljava.util.List;", GetCallerId());
			}
			return menuSeparatorTagsGetter.Invoke(separator);
		}

		/// <summary>
		/// OpaqueElementUtil.createOpaqueMenuItem() takes no arguments and no receiver. It returns
		/// a new MMenuItem typed as object.
		/// </summary>
		internal static object CreateOpaqueMenuItem()
		{
			if (createOpaqueMenuItemMethod == null)
			{
				createOpaqueMenuItemMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object>>(6, "org.eclipse.e4.ui.internal.workbench.OpaqueElementUtil", "createOpaqueMenuItem", "()Lorg.eclipse.e4.ui.model.application.ui.menu.MMenuItem;", GetCallerId());
			}
			return createOpaqueMenuItemMethod.Invoke();
		}

		/// <summary>
		/// setElementId on an MMenuItem, such as one from CreateOpaqueMenuItem.
		/// </summary>
		internal static void SetMenuItemElementId(object menuItem, string id)
		{
			if (menuItemElementIdSetter == null)
			{
				menuItemElementIdSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, string>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MMenuItem", "setElementId", "(Ljava.lang.String;)V", GetCallerId());
			}
			menuItemElementIdSetter.Invoke(menuItem, id);
		}

		/// <summary>
		/// Sets an MMenuItem's visible flag, with bool matching the descriptor's Z.
		/// </summary>
		internal static void SetMenuItemVisible(object menuItem, bool visible)
		{
			if (menuItemVisibleSetter == null)
			{
				menuItemVisibleSetter = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, bool>>(9, "org.eclipse.e4.ui.model.application.ui.menu.MMenuItem", "setVisible", "(Z)V", GetCallerId());
			}
			menuItemVisibleSetter.Invoke(menuItem, visible);
		}

		/// <summary>
		/// OpaqueElementUtil.setOpaqueItem(element, item) with no receiver. The model element comes
		/// first, then the object to attach to it.
		/// </summary>
		internal static void SetOpaqueItem(object element, object item)
		{
			if (setOpaqueItemMethod == null)
			{
				setOpaqueItemMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MHV<object, object>>(6, "org.eclipse.e4.ui.internal.workbench.OpaqueElementUtil", "setOpaqueItem", "(Lorg.eclipse.e4.ui.model.application.ui.MUIElement;Ljava.lang.Object;)V", GetCallerId());
			}
			setOpaqueItemMethod.Invoke(element, item);
		}
	}
}
