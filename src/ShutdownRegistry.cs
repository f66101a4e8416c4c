using System;
using System.Security;
using System.Security.Permissions;
using Microsoft.VisualBasic;

partial class ShutdownRegistry
{
    /// <summary>
    /// Records an instance ID so its handle gets closed at shutdown.
    /// </summary>
    public void RegisterForShutdown(System.Int32 instanceID)
    {
        this.shutDownList.Add(instanceID);
    }
}
