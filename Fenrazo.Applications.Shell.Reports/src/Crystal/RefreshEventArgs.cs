/*
 * Carries named refresh parameters to a report's FilterData handler; the dictionary is stored as
 * passed, and ValidInputData starts true.
 */
using System;
using System.Collections.Generic;

namespace Fenrazo.Applications.Shell.Reports.Crystal;

public class RefreshEventArgs : EventArgs
{
    public Dictionary<string, object> RefreshParameters;
    public bool ValidInputData;

    public RefreshEventArgs(Dictionary<string, object> refreshParams)
    {
        this.ValidInputData = true;
        this.RefreshParameters = refreshParams;
    }
}
