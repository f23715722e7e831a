/*
 * Supplies a content provider whose elements and children for any input are the parent that the
 * base adapter-factory provider reports for it, while its own getParent override reports none. The
 * constructor keeps a reference to the owning editor. The editor's class and the caller identity
 * used to look it up are both resolved on first use and cached in static fields.
 */
using __System = global::System;
using global::System;
using global::IKVM.Attributes;
using global::IKVM.Runtime;
using global::ikvm.@internal;
using global::java.lang;
using global::java.util;
using global::org.eclipse.emf.common.notify;
using global::org.eclipse.emf.edit.ui.provider;

namespace org.eclipse.opencert.infra.properties.property.presentation
{
    [NonNestedOuterClass("org.eclipse.opencert.infra.properties.property.presentation.PropertyEditor")]
    [SourceFile("PropertyEditor.java")]
    public class PropertyEditorContentProvider : AdapterFactoryContentProvider
    {
        /// <summary>
        /// Holds the editor passed to the constructor, which may be null.
        /// </summary>
        [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
        internal object outerEditor;
        
        /// <summary>
        /// Cached class of the editor type, filled in by GetEditorClass.
        /// </summary>
        internal static Class editorClassLiteral;

        [System.Runtime.CompilerServices.SpecialName]
        private static CallerID callerId;

        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EnsureInitialized()
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {158, 197, 175, 103, 105})]
        public PropertyEditorContentProvider(object pe, AdapterFactory adapterFactory) : base(adapterFactory)
        {
            object obj = pe;
            if (pe != null)
            {
                // A non-null editor is cast to the class resolved by GetEditorClass before the
                // reference is stored.
                obj = ByteCodeHelper.DynamicCast(obj, GetEditorClass());
            }
            this.outerEditor = pe;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {162, 192, 104})]
        public override object[] getElements(object @object)
        {
            // Calls the base getParent rather than the override below, which always returns null;
            // an input whose adapter reports parent P yields an array holding only P, and a null
            // parent yields an empty array.
            object parent = base.getParent(@object);
            return (parent != null ? Collections.singleton(parent) : Collections.EMPTY_SET).toArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {162, 203, 104})]
        public override object[] getChildren(object @object)
        {
            // Uses the same rule as getElements, so each node shows at most one child.
            object parent = base.getParent(@object);
            return (parent != null ? Collections.singleton(parent) : Collections.EMPTY_SET).toArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {162, 214, 104})]
        public override bool hasChildren(object @object)
        {
            // True exactly when getChildren would return one element.
            object obj = base.getParent(@object);
            if (obj == null)
            {
                return false;
            }
            return true;
        }

        public override object getParent(object @object)
        {
            // Reports no parent for any element; the methods above reach the adapter's parent
            // through base instead.
            return null;
        }

        internal static Class GetEditorClass()
        {
            // The class is resolved by name only on the first call, and later calls reuse the
            // cached value.
            if ((object)editorClassLiteral == null)
            {
                editorClassLiteral = ByteCodeHelper.DynamicClassLiteral("org.eclipse.opencert.infra.properties.property.presentation.PropertyEditor", GetCallerId());
            }
            return editorClassLiteral;
        }

        internal static CallerID GetCallerId()
        {
            // Created once and reused as the context for the class lookup.
            if ((object)callerId == null)
            {
                callerId = new CallerIdImpl();
            }
            return callerId;
        }

        private sealed class CallerIdImpl : CallerID
        {
            internal CallerIdImpl()
            {
            }
        }
    }
}
