/*
 * Contract the presenter uses to drive an EOL view: the view raises WriteRequest, shows itself
 * modally, and exposes the file information and records passed to its SetData.
 */
using System;
using System.Windows.Forms;
using Business.Entities;
using System.Collections.Generic;

namespace UIControls
{
     /// <summary>
     /// Common IF for all EOL Data Views
     /// </summary>
    public interface IEOLDataFormView
    {
        /// <summary>
        /// Occurs when [write request].
        /// </summary>
        event EventHandler WriteRequest;
        DialogResult ShowDialog();

        EolFileInformation EOLFileInformationen { get; }

        List<FileContentTransferObject> Data {get;} 
       
        void SetData(EolFileInformation eolFileInformationen, List<FileContentTransferObject> data);
    }   
}
