// Part of the host example: its MENU command, a right click on the drawing. The objects selected
// (or, with an empty selection, those already selected: the implied selection) get the object
// context menus the plug-ins registered for their class; the host lists the items, numbered, with
// the ones the menu's popup handler disabled marked so, and clicks the item whose number is typed
// (an empty line closes the menu).
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;

namespace AcadHost
{
    static partial class Program
    {
        static void Menu()
        {
            var picked = Ed.GetSelection();
            if (picked.Status == PromptStatus.Cancel) return;
            if (picked.Status == PromptStatus.OK) Ed.SetImpliedSelection(picked.Value);
            var implied = Ed.SelectImplied();
            if (implied.Status != PromptStatus.OK) { Console.WriteLine("Nothing is selected."); return; }
            var items = new List<MenuItem>();
            foreach (var menu in Application.ObjectContextMenusFor(implied.Value.GetObjectIds()[0].ObjectClass))
            {
                menu.OnPopup();
                foreach (MenuItem item in menu.MenuItems) if (item.Visible) items.Add(item);
            }
            if (items.Count == 0) { Console.WriteLine("No menu for " + implied.Value.GetObjectIds()[0].ObjectClass.Name + "."); return; }
            for (int i = 0; i < items.Count; i++) Console.WriteLine("  " + (i + 1) + "  " + items[i].Text + (items[i].Enabled ? "" : "  (disabled)"));
            var choice = Ed.GetInteger(new PromptIntegerOptions("Item") { AllowNone = true, LowerLimit = 1, UpperLimit = items.Count });
            if (choice.Status == PromptStatus.OK) items[choice.Value - 1].PerformClick();
        }
    }
}
