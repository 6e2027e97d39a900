/*
 * Property-grid editor that opens a FileControl as a drop-down and, when the user confirms a
 * selection, returns its selected files as the new value and passes them to
 * SettingApp.SaveSetting.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace SoltaBex
{
    public class DocFileEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context?.Instance != null)
                return UITypeEditorEditStyle.DropDown;
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context == null) return base.EditValue(context, provider, value);

            var editorService = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));

            var fileControl = new FileControl(editorService);

            // DropDownControl blocks until the drop-down closes, so IsSelected is read only
            // afterwards; if nothing was selected, the incoming value is returned unchanged.
            editorService.DropDownControl(fileControl);
            if (fileControl.IsSelected)
            {
                value = fileControl.SelectedFiles;
                SettingApp.SaveSetting(fileControl.SelectedFiles);
            }

            fileControl.Dispose();

            return value;
        }
    }
}
