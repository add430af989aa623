/*
 * Event data that carries one boolean switch value to handlers.
 */
using System;

namespace TALVENOR.Controls
{
    class SwithEventArgs : EventArgs
    {
        public bool value;
        public SwithEventArgs(bool value)
        {
            this.value = value;
        }
    }
}
