// Stand-in for the Windows API Code Pack taskbar (Microsoft.WindowsAPICodePack.Taskbar): the Windows 7 shell
// taskbar progress and jump list. There is no shell taskbar here, so IsPlatformSupported is false; the
// objects keep the state they are given.
using System.Collections.Generic;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState { NoProgress, Indeterminate, Normal, Error, Paused }

    public class TaskbarManager
    {
        public static bool IsPlatformSupported { get { return false; } }
        public static TaskbarManager Instance { get; } = new TaskbarManager();
        public int ProgressValue, ProgressMaximum;
        public TaskbarProgressBarState ProgressState;

        /// <summary>
        /// Only stores the two numbers; the real SetProgressValue also draws the progress on the
        /// taskbar button of the application's main window.
        /// </summary>
        public void SetProgressValue(int currentValue, int maximumValue)
        {
            ProgressValue = currentValue;
            ProgressMaximum = maximumValue;
        }

        public void SetProgressState(TaskbarProgressBarState state)
        {
            ProgressState = state;
        }
    }

    public class JumpListLink
    {
        public string Path, Title, Arguments;
        public JumpListLink(string path, string title) { Path = path; Title = title; }
    }

    public class JumpListCustomCategory
    {
        public string Name;
        public JumpListCustomCategory(string categoryName) { Name = categoryName; }
    }

    public class JumpList
    {
        public readonly List<JumpListLink> UserTasks = new List<JumpListLink>();
        public readonly List<JumpListCustomCategory> Categories = new List<JumpListCustomCategory>();

        public static JumpList CreateJumpList() { return new JumpList(); }
        public void AddUserTasks(params JumpListLink[] tasks) { UserTasks.AddRange(tasks); }
        public void AddCustomCategories(params JumpListCustomCategory[] categories) { Categories.AddRange(categories); }
        public void ClearAllUserTasks() { UserTasks.Clear(); }
    }
}
