using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    /// <summary>
    /// The errors an engine finds in its repository while it loads (SEM: the semantic errors of the stored elements),
    /// each with the way it is resolved; the start resolves them one by one and clears them.
    /// </summary>
    public partial class CAKEEngine
    {
        private readonly List<SEM_ErrorInfo> semErrors = new List<SEM_ErrorInfo>();

        internal void AppendSemError(string message, Func<bool> resolution)
        {
            lock (semErrors)
            {
                semErrors.Add(new SEM_ErrorInfo(message, resolution));
            }
        }

        /// <summary>
        /// The errors found since they were last cleared.
        /// </summary>
        public List<SEM_ErrorInfo> SEM_AppendedErrors()
        {
            lock (semErrors)
            {
                return semErrors.ToList();
            }
        }

        /// <summary>
        /// The last error found (the one a failed load stopped at); null when there is none.
        /// </summary>
        public SEM_ErrorInfo SEM_ErrorHasOccurred()
        {
            lock (semErrors)
            {
                return semErrors.LastOrDefault();
            }
        }

        /// <summary>
        /// Resolves an error; false when it has no resolution or the resolution fails.
        /// </summary>
        public bool SEM_ResolveError(SEM_ErrorInfo error)
        {
            return error != null && error.Resolve();
        }

        public void ClearSemErrors()
        {
            lock (semErrors)
            {
                semErrors.Clear();
            }
        }
    }

    public class SEM_ErrorInfo
    {
        private readonly Func<bool> resolution;

        public SEM_ErrorInfo(string message, Func<bool> resolution)
        {
            Message = message;
            this.resolution = resolution;
        }

        public string Message { get; private set; }

        internal bool Resolve()
        {
            try
            {
                return resolution != null && resolution();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
