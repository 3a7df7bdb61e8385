/*
 * Offers a design-time editor that, for a GradientPanelExt, opens a modal editing form through the
 * designer's editor service.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using Syncfusion.Windows.Forms;


namespace Syncfusion.Windows.Forms.Tools
{
    public class GradientPanelExtCollectionEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a context, an instance, a provider, a found service or a GradientPanelExt,
            // no form is shown.
            if(context != null && context.Instance != null && provider != null)
            {
                IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                
                if (edSvc != null && context.Instance is GradientPanelExt)
                {   
                    // The form gets the panel and the provider and is disposed once the dialog
                    // closes.
                    using (GradienPanelExtCollectioEditorForm editorForm = new GradienPanelExtCollectioEditorForm(context.Instance as GradientPanelExt, provider))
                        edSvc.ShowDialog(editorForm);
                }
            }

            // The incoming value is returned unchanged in every case.
            return value;
        }

        /// <summary>
        /// Modal, shown as an ellipsis button, whenever an instance exists; otherwise the base
        /// style applies.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle (context);
        }
    }
}
