using Autodesk.AutoCAD.EditorInput;
using LANTAVO.Main;
using LANTAVO.Tekniker;

namespace BalloonLayout;

internal sealed partial class PathEditor
{
    /// <summary>The new end point, rubber-banded from the picked end (path.Start) into path.End; false when cancelled.</summary>
    private bool PickNewPoint()
    {
        PromptPointOptions options = new PromptPointOptions(Messages.NextPointPrompt);
        Tekniker.SetUseBasePoint(options, true, 0, '\0');
        options.BasePoint = path.Start;
        PromptPointResult result = PromptForPoint(Tekniker.GetEditor('\u0080', 226), options, 0, '\0');
        if (result.Status != PromptStatus.OK) return false;
        path.End = result.Value;
        return true;
    }
}
