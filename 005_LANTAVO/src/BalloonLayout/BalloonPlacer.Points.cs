using Autodesk.AutoCAD.EditorInput;
using LANTAVO.Main;
using LANTAVO.Tekniker;

namespace BalloonLayout
{
    internal sealed partial class BalloonPlacer
    {
        /// <summary>The first end of the layout; false when the prompt is cancelled.</summary>
        private bool SelectStartPoint()
        {
            return cmdMetraj.PromptForPoint(Messages.FirstPointPrompt, ref this.state.StartPoint, 0, 0);
        }

        /// <summary>The second end, rubber-banded from the first; false when the prompt is cancelled.</summary>
        private bool SelectEndPoint()
        {
            PromptPointOptions options = new PromptPointOptions(Messages.SecondPointPrompt);
            Tekniker.SetUseBasePoint(options, true, 0, '\0');
            options.BasePoint = this.state.StartPoint;
            PromptPointResult result = PathEditor.PromptForPoint(Tekniker.GetEditor('\u0080', 226), options, 0, '\0');
            if (result.Status != PromptStatus.OK) return false;
            this.state.EndPoint = result.Value;
            return true;
        }
    }
}
