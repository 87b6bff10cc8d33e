/*
 * The Mac main widget that switches between panels and keeps its own Mac menu bar inside a
 * separate generic document. Initialize must create the diagram control first, then the menu bar
 * built on it, and only then run the base initialization. When the visible panel changes, index 1
 * gets the drawing menu and any other index gets the home-screen menu. Key presses go to the
 * diagram control's commander only while panel 1 shows. A preferences action is also declared
 * here, bound to the Mac diagram control's command.
 */
using AppKit;
using Foundation;
using Nevron.Nov.Dom;
using Nevron.Nov.Presentation;
using Nevron.Nov.UI;
using Nevron.Nov.Office.Draw;

namespace Nevron.Nov.Internal
{
    class NMacPanelSwitcher : NMacMainWidget, INMacMenuBarOwner
    {
        internal NMacMenuBar m_MenuBar;
        internal Dom.NGenericDocument<NMacMenuBar> m_MenuBarDocument;
        public static readonly NSchema NMacPanelSwitcherSchema;

        public NMacPanelSwitcher()
        {
        }

        static NMacPanelSwitcher()
        {
            NMacPanelSwitcherSchema = NSchema.Create(typeof(NMacPanelSwitcher), NMacMainWidget.NMacMainWidgetSchema);
        }

        public override void Initialize(NMainWidgetInitArgs initArgs)
        {
            // The diagram control is created ahead of base.Initialize, because the menu bar below
            // needs it.
            m_DiagramControl = ((INMainWidget<NDiagramControl>)this).CreateDiagramControl(initArgs);

            m_MenuBarDocument = new NGenericDocument<NMacMenuBar>();
            m_MenuBar = new NMacMenuBar(m_DiagramControl);
            m_MenuBarDocument.Content = m_MenuBar;

            // The base initialization runs last, once m_DiagramControl and m_MenuBar are both set.
            base.Initialize(initArgs);
        }

        protected override NDiagramControl CreateDiagramControl(NMainWidgetInitArgs initArgs)
        {
            return new NMacDiagramControl(initArgs);
        }

        protected override NCommandBarUIBuilder CreateUIBuilder()
        {
            return new NMacMyDrawUIBuilder(this);
        }

        protected override void OnVisibleIndexChanged(NValueChangeEventArgs args)
        {
            // NewValue is unboxed as an int, so the event must carry an int index. For example, 1
            // builds the drawing menu and 0 builds the home-screen menu.
            if ((int)args.NewValue == 1)
            {
                new NMacMyDrawUIBuilder(this).CreateMenuBar();
            }
            else
            {
                new NMacDrawHomeScreenMenuBuilder(this).CreateMenuBar();
            }
        }

        protected override void OnKeyDown(NKeyEventArgs args)
        {
            if (!args.Cancel)
            {
                // The commander sees the key only if no earlier handler cancelled it and the
                // drawing panel (index 1) is visible. The base handler runs in every case.
                if (m_SwitchPanel.VisibleIndex == 1)
                    m_DiagramControl.Commander.OnKeyDown(args);
            }

            base.OnKeyDown(args);
        }

        public void AddMenuItem(Nevron.Nov.Mac.NMacMenuItem menuItem)
        {
            // m_MenuBar is set only in Initialize, so this must not be called before Initialize
            // has run.
            m_MenuBar.MenuItems.Add(menuItem);
        }
    }

    /// <summary>
    /// Keeps the inherited open-preferences behaviour but answers to
    /// NMacDiagramControl.PreferencesCommand, so the commander finds it under the Mac command.
    /// </summary>
    class NPreferencesCommandAction : NOpenPreferencesCommandAction
    {
        public static readonly NSchema NPreferencesCommandActionSchema;

        public NPreferencesCommandAction()
        {
        }

        static NPreferencesCommandAction()
        {
            // Register the type
            NPreferencesCommandActionSchema = NSchema.Create(typeof(NPreferencesCommandAction), NOpenPreferencesCommandAction.NOpenPreferencesCommandActionSchema);
        }

        public override NCommand GetCommand()
        {
            return NMacDiagramControl.PreferencesCommand;
        }
    }
}
