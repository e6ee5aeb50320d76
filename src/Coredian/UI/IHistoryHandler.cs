using UnityEngine;

namespace Coredian.UI
{
    /// <summary>
    /// This interface handles history navigation.
    /// </summary>
    public interface IHistoryHandler
    {
        /// <summary>
        /// Back takes no target, so the implementer alone decides where history returns to.
        /// </summary>
        void Back();
    }
}
