using AppKit;
using Foundation;
using Nevron.Nov.Dom;
using Nevron.Nov.Presentation;
using Nevron.Nov.UI;
using Nevron.Nov.Office.Draw;

namespace Nevron.Nov.Internal
{
    class NMacPanelSwitcher : чхп, ЪЬс
    {
        internal ЭЬс m_MenuBar;
        internal Dom.NGenericDocument<ЭЬс> m_MenuBarDocument;
        public static readonly NSchema NMacPanelSwitcherSchema;

        public NMacPanelSwitcher()
        {
        }

        static NMacPanelSwitcher()
        {
            NMacPanelSwitcherSchema = NSchema.Create(typeof(NMacPanelSwitcher), чхп.чхпSchema);
        }

        public override void уСв(жСв initArgs)
        {
            еаг = ((сСв<кцп>)this).ыСв(initArgs);

            m_MenuBarDocument = new NGenericDocument<ЭЬс>();
            m_MenuBar = new ЭЬс(еаг);
            m_MenuBarDocument.Content = m_MenuBar;

            base.уСв(initArgs);
        }

        protected override кцп ыСв(жСв initArgs)
        {
            return new NMacDiagramControl(initArgs);
        }

        protected override NCommandBarUIBuilder щСв()
        {
            return new NMacMyDrawUIBuilder(this);
        }

        protected override void щхп(NValueChangeEventArgs args)
        {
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
                if (ыхп.VisibleIndex == 1)
                    еаг.Commander.OnKeyDown(args);
            }

            base.OnKeyDown(args);
        }

        public void ХЬс(Nevron.Nov.Mac.NMacMenuItem menuItem)
        {
            m_MenuBar.ЫЬс.Add(menuItem);
        }
    }

    class NPreferencesCommandAction : ихп
    {
        public static readonly NSchema NPreferencesCommandActionSchema;

        public NPreferencesCommandAction()
        {
        }

        static NPreferencesCommandAction()
        {
            // Register the type
            NPreferencesCommandActionSchema = NSchema.Create(typeof(NPreferencesCommandAction), ихп.ихпSchema);
        }

        public override NCommand GetCommand()
        {
            return NMacDiagramControl.PreferencesCommand;
        }
    }
}
