/*
 * Declares module loading by name and a loaded-state check, with events raised before, after and
 * during download progress.
 */
using System;

namespace BelmeRa.Model.Client
{
    public interface ICommunicationService
    {
        event Action<string> AfterModuleLoaded;
        event Action<string> BeforeModuleLoaded;
        event Action<int> ModuleLoadedDownloadProgress;
        void LoadModule(string str);
        bool CheckIfModuleLoaded(string str);
    }
}
