/*
 * Builds the Mac-specific commands and menus for the diagram control. NMacDiagramControl declares
 * Preferences, Hide, Hide Others and Quit commands with keyboard shortcuts. When its commander is
 * built, it adds an action for each command and replaces the view-presentation action with a Mac
 * version. NMacMyDrawMenuBuilder lays these commands out as the application menu.
 * NMacMyDrawUIBuilder substitutes the app's own File menu builder and builds the native menu
 * through NMacMyDrawMenuBuilder.
 */
using System;
using Nevron.Draw.VisioService;
using Nevron.Nov.Cryptography;
using System.Collections.Generic;
using Nevron.Nov.Mac;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using AppKit;
using Foundation;

using Nevron.Nov.Diagram;
using Nevron.Nov.Presentation;
using Nevron.Nov.Graphics;
using Nevron.Nov.Office.Draw;

namespace Nevron.Nov.Internal
{
    class NMacMyDrawMenuBuilder : NMacNativeMenuBuilder
    {
       public NMacMyDrawMenuBuilder(NMacPanelSwitcher panelSwitcher)
            : base(panelSwitcher)
        {
        }

        /// <summary>
        /// Items appear in four separated groups: About, Preferences, Hide and Hide Others, then
        /// Quit. None of them has an image.
        /// </summary>
        internal override NMenu CreateAppMenu()
        {
            NMenu cmAppMenu = new NMenu();

            cmAppMenu.Items.Add(CreateMenuItem(null, NDiagramControl.AboutCommand));
            cmAppMenu.Items.Add(CreateMenuSeparator());
            cmAppMenu.Items.Add(CreateMenuItem(null, NMacDiagramControl.PreferencesCommand));
            cmAppMenu.Items.Add(CreateMenuSeparator());
            cmAppMenu.Items.Add(CreateMenuItem(null, NMacDiagramControl.HideCommand));
            cmAppMenu.Items.Add(CreateMenuItem(null, NMacDiagramControl.HideOthersCommand));
            cmAppMenu.Items.Add(CreateMenuSeparator());
            cmAppMenu.Items.Add(CreateMenuItem(null, NMacDiagramControl.QuitCommand));

            return cmAppMenu;
        }
    }

    class NMacDiagramControl : NDiagramControl
    {
        #region Static

        public static readonly NCommand PreferencesCommand;
        public static readonly NCommand HideOthersCommand;
        public static readonly NCommand HideCommand;
        public static readonly NCommand QuitCommand;

        internal static readonly NSchema NMacDiagramControlSchema;

        #endregion

        #region Constructors

        public NMacDiagramControl(NMainWidgetInitArgs initArgs)
            : base(initArgs)
        {
        }

        /// <summary>
        /// Creating the commands in the static constructor ensures they exist before any action's
        /// GetCommand or the menu builder reads them. Each is registered under this control type
        /// with localized text, and the Preferences label gets "..." appended.
        /// </summary>
        static NMacDiagramControl()
        {
            PreferencesCommand = NCommand.Create(typeof(NMacDiagramControl), "Preferences",
                NLoc.Get("Preferences") + "...",
                new NShortcut(ENKeyCode.Comma, ENModifierKeys.Control));

            HideOthersCommand = NCommand.Create(typeof(NMacDiagramControl), "Hide Others",
                NLoc.Get("Hide Others"),
                new NShortcut(ENKeyCode.H, ENModifierKeys.Control | ENModifierKeys.Alt));

            HideCommand = NCommand.Create(typeof(NMacDiagramControl), "Hide",
                NLoc.Get("Hide"),
                new NShortcut(ENKeyCode.H, ENModifierKeys.Control));

            QuitCommand = NCommand.Create(typeof(NMacDiagramControl), "Quit",
                NLoc.Get("Quit"),
                new NShortcut(ENKeyCode.Q, ENModifierKeys.Control));

            NMacDiagramControlSchema = NSchema.Create(typeof(NMacDiagramControl), NDiagramControl.NDiagramControlSchema);
        }

        #endregion

        #region NCommander Members

        /// <summary>
        /// Builds the command handlers
        /// </summary>
        protected override void BuildCommander(NCommander commander)
        {
            // The base call must come first. The view-presentation action it adds is looked up and
            // removed below, then replaced by NMacViewPresentationCommandAction.
            base.BuildCommander(commander);

            commander.AddChild(new NPreferencesCommandAction());
            commander.AddChild(new NHideCommandAction());
            commander.AddChild(new NHideOthersCommandAction());
            commander.AddChild(new NQuitCommandAction());
            NCommandAction viewAction = commander.GetCommandAction(NDrawingView.ViewPresentationCommand);
            commander.Remove(viewAction);
            commander.Add(new NMacViewPresentationCommandAction());
        }

        #endregion

    }

    class NMacMyDrawUIBuilder : NMacDiagramUIBuilder
    {
        NMacPanelSwitcher m_PanelSwitcher;

        internal NMacMyDrawUIBuilder(NMacPanelSwitcher panelSwitcher)
        {
            m_PanelSwitcher = panelSwitcher;
        }

        #region Builder Methods

        protected override void AddMenuDropDownBuilders(NCommandBuilderCollection<NMenuDropDownBuilder> menuDropDownBuilders)
        {
            base.AddMenuDropDownBuilders(menuDropDownBuilders);

            // Replacing in place keeps the File menu at its position. If no File builder is found,
            // the list is left unchanged.
            int index = menuDropDownBuilders.IndexOf(NDiagramCommandBarBuilder.MenuFileName);
            if (index != -1)
                menuDropDownBuilders[index] = new NMacMyDrawFileMenuBuilder(false);
        }

        public override NMenuBar CreateMenuBar()
        {
            NMenuBar nMenuBar = base.CreateMenuBar();
            
            // Exceptions while building the native menu are traced, not rethrown, so the rest of
            // the UI is still created.
            try
            {
                new NMacMyDrawMenuBuilder(m_PanelSwitcher).Build(nMenuBar);
            }
            catch(Exception e)
            {
                NTrace.WriteException ("Failed to build main menu.", e);
            }
            return null;
        }

        #endregion
    }
}
