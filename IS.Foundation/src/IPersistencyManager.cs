using System;

namespace IS.Foundation
{
    /// <summary>
    /// The sub-controller that stores the model: undo/redo through the store, project baselines
    /// and network messages where the current store supports them. baselineType and status are
    /// enums of the caller's.
    /// </summary>
    public interface IPersistencyManager
    {
        bool CanUndo { get; }

        bool CanRedo { get; }

        bool IsProjectBaselineProvider { get; }

        bool CanSendNetworkMessage { get; }

        void Undo();

        void Redo();

        void AddProjectBaseLine(string text, string description, Enum baselineType, bool baselineVisible);

        void LoadProjectBaseline(string key);

        void SendNetworkMessage(string fromAddress, string toAddress, string body, Enum status);
    }
}
