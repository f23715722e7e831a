/*
 * A mutable event payload through which a new-connection request receives an integer result, which
 * starts at 0, and the new session data, which starts as null.
 */
using System;
using Cake.Indexer.PatternsTree;

namespace Garravik.RmsConnectionManager
{
    public class NewConnectionRequestEventArgs : EventArgs
    {
        private int _result;
        private QuarinorSessionData _newSession;

        public NewConnectionRequestEventArgs()
        {
            _result = 0;
            _newSession = null;
        }

        public int Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public QuarinorSessionData NewSession
        {
            get { return _newSession; }
            set { _newSession = value; }
        }
    }
}
