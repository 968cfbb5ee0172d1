/*
 * Exception type with a parameterless constructor and one that passes a message straight to
 * System.Exception.
 */
using System;

namespace SE.Controls.Explorer.ShellContextMenu
{
    public class ShellContextMenuException : Exception
    {
        public ShellContextMenuException()
        {
        }

        public ShellContextMenuException(string message):base(message)
        {    
        }
    }
}
