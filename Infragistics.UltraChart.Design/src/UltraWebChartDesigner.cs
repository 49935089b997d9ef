/*
 * Supplies design-time support for the web chart: it renders a preview as HTML, keeps image files
 * in the chart images folder in step with chart properties, and adds designer verbs for the
 * wizards, the quick design dialog, image regeneration and an about box. Initialize,
 * ReCreateImages and OnComponentChanged (for properties listed in triggerProps) call
 * SetupDirectories. SetupDirectories creates the folder, then writes or deletes the scroll bar
 * JPEG sprites and the 1x1 crosshair GIF according to EnableScrollBar and EnableCrossHair. The
 * folder comes from GetPresentPath, which joins the active document's directory, or the process's
 * current directory, with ChartImagesPath. A change of ChartImagesPath asks the user to confirm
 * and can revert the property, and a change of ID deletes sprites saved under the old ID.
 */
using System;
using System.IO;
using Infragistics.WebUI.Shared;
using System.Web.UI.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.WebUI.UltraWebChart;
using Infragistics.WebUI.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Web.UI;
using System.Security;
using Infragistics.WebUI;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;
using System.Drawing;
using System.Collections;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Design
{
    using UltraChart = Infragistics.WebUI.UltraWebChart.UltraChart;

    /// <summary>
    /// Provides design-time support for the UltraChart.
    /// </summary>
    public class UltraWebChartDesigner : System.Web.UI.Design.ControlDesigner
    {

        /// <summary>
        /// Layout wizard created once in the constructor and reused by SaveLoadLayout; that method
        /// checks it for null before use.
        /// </summary>
        Infragistics.UltraChart.Resources.Editor.LayoutWizard Wizard;
        /// <summary>
        /// Replaced by a freshly created wizard on each VerbChartWiz call.
        /// </summary>
        ChartWizard ChartWiz;
        /// <summary>
        /// Last absolute images folder computed by GetPresentPath and returned from it.
        /// </summary>
        string PresentImagePath;
        /// <summary>
        /// While true, GetPresentPath rebuilds the path from the current ChartImagesPath; it starts
        /// true and is set true again when ChartImagesPath changes.
        /// </summary>
        bool dirtyPath = true;
        /// <summary>
        /// Display names of the properties whose change makes OnComponentChanged rerun
        /// SetupDirectories, so the sprite and crosshair files follow the folder, the crosshair
        /// color and the on/off switches.
        /// </summary>
        ArrayList triggerProps = new ArrayList();
        public UltraWebChartDesigner()
        {
            Wizard = Infragistics.UltraChart.Resources.Editor.LayoutWizard.Create();
            triggerProps.AddRange(new string[] { "CrossHairColor", "ChartImagesPath", "EnableScrollBar", "EnableCrossHair", "ScrollBarImage" });
        }

        /// <summary>
        /// Non-null only while QuickDesign is showing the dialog; OnComponentChanged reads it to
        /// skip the base notification while the dialog is visible.
        /// </summary>
        private ChartDesignerDialog _ChartDesignerDialog;
        /// <summary>
        /// Integration helper fetched lazily, on the first designer HTML request or Verbs read, and
        /// reused while non-null.
        /// </summary>
        private Infragistics.WebUI.Design.DesignerHelper helper = null;

        /// <summary>
        /// Gets the HTML markup used to represent the control at design time.
        /// </summary>
        /// <returns>The HTML used to represent the chart in visual designers.</returns>
        public override string GetDesignTimeHtml()
        {
            return GetDesignTimeHtml(true);
        }

        /// <summary>
        /// Set after the first designer HTML request, so the helper lookup is tried only on that
        /// first pass.
        /// </summary>
        private bool referencesAdded = false;
        /// <summary>
        /// From the designer, renders at the chart's own size after making sure the helper exists.
        /// Otherwise it forces 400x300 px, renders, and restores the saved size. An
        /// OutOfMemoryException during rendering falls back to the behavior's stored design-time
        /// HTML.
        /// </summary>
        public string GetDesignTimeHtml(bool calledFromVSDesigner)
        {
            string returnHtml = "design time html not generated.";

            UltraChart chart = (UltraChart)this.Component;

            // These defaults are only read back on the non-designer path, where they are first
            // replaced by the chart's own size.
            Unit w = new Unit(400);
            Unit h = new Unit(300);

            if (calledFromVSDesigner)
            {
                if (!this.referencesAdded)
                {
                    if (this.helper == null)
                    {
                        WebFormsReferenceManager ws = this.GetService(typeof(WebFormsReferenceManager)) as WebFormsReferenceManager;
                        this.helper = DesignerHelper.GetIntegrationHelper(this, ws);
                    }

                    this.referencesAdded = true;
                }
            }
            else
            {
                w = chart.Width;
                h = chart.Height;
                // The fixed preview size is undone below after rendering or after the
                // OutOfMemoryException fallback; any other exception leaves the chart at 400x300.
                chart.Width = new Unit("400px");
                chart.Height = new Unit("300px");
            }

            try
            {
                returnHtml = chart.GetDesignTimeHtml();
            }
            catch (OutOfMemoryException)
            {
                returnHtml = ((IControlDesignerBehavior)Behavior).DesignTimeHtml;
            }

            if (!calledFromVSDesigner)
            {
                chart.Width = w;
                chart.Height = h;
            }

            return returnHtml;
        }

        /// <summary>
        /// Initializes the designer and loads it with the specified component.
        /// With this line of code generating the chart images folder is made possible.
        /// </summary>
        /// <param name="component">The component to associate with this designer.</param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // Base initialization runs first so that Component is set before SetupDirectories
            // reads it.
            base.Initialize(component);


            this.SetupDirectories(component);
        }

        /// <summary>
        /// Creates the folder before any file is written. EnableScrollBar and EnableCrossHair are
        /// read by name through IChartComponent and unboxed, so each must come back as a boxed
        /// bool.
        /// </summary>
        private void SetupDirectories(System.ComponentModel.IComponent component)
        {
            this.CreateImagesPath();

            bool EnableScrollBar = (bool)((IChartComponent)component).GetProperty("EnableScrollBar");
            bool EnableCrossHair = (bool)((IChartComponent)component).GetProperty("EnableCrossHair");
            Infragistics.UltraChart.Core.Primitives.ScrollBar sb = new Infragistics.UltraChart.Core.Primitives.ScrollBar(false);
            ASkin skin = Infragistics.UltraChart.Core.Primitives.ScrollBar.sbskin;

            UltraChart chart = (UltraChart)this.Component;

            // With no skin, the sprite files are neither written nor deleted, but the crosshair
            // image is still created or removed.
            if (skin != null)
            {
                if (EnableScrollBar)
                {
                    this.CreateSBImageFiles(skin, chart.ID);
                }
                else
                {
                    this.RemoveSBImagesFiles(skin, chart.ID);
                }
            }

            if (EnableCrossHair)
            {
                this.Create1x1Image();
            }
            else
            {
                this.Remove1x1Image();
            }
        }

        /// <summary>
        /// Linear search of the installed encoders by exact MIME type string; returns null when
        /// none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        private void CreateSBImageFiles(ASkin skin, String chartID)
        {
            // We need to force the generation of the sb sprite images - otherwise only the one for the selected scale resolution will be available upon publish.
            string path = this.GetPresentPath();
            // JPEG quality 90 on the encoder's 0 to 100 scale.
            EncoderParameters encoderParameters = new EncoderParameters();
            encoderParameters.Param = new EncoderParameter[]
			    {
				    new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 90L)
			    };

            ImageCodecInfo codecInfo = GetEncoderInfo("image/jpeg");

            // Any exception here, such as a missing Keys property or a failed save, is swallowed,
            // and files already written stay in place.
            try
            {
                // Keys is read by reflection from the skin's runtime type; index i of Keys is
                // paired with Elements[i].
                String[] keys = (String[])skin.GetType().GetProperty("Keys").GetValue(skin, null);

                if (keys != null && keys.Length > 0)
                {
                   
                    for (int i = 0; i < keys.Length; i++)
                    {
                        // Null keys are skipped. Each element image is saved twice, for example
                        // chart ID "Chart1" and key "up" give Chart1_SB1_up.jpg and
                        // Chart1_SB2_up.jpg.
                        if (keys[i] != null)
                        {
                            skin.Elements[i].Image.Save(path + Path.DirectorySeparatorChar + chartID + "_SB1_" + keys[i] + ".jpg", codecInfo, encoderParameters);
                            skin.Elements[i].Image.Save(path + Path.DirectorySeparatorChar + chartID + "_SB2_" + keys[i] + ".jpg", codecInfo, encoderParameters);
                        }
                    }
                    
                }
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes the two scroll bar images of each skin key that CreateSBImageFiles writes for
        /// the chart ID.
        /// </summary>
        private void RemoveSBImagesFiles(Object skin, String chartID)
        {
            // A null old ID, as when an ID is first assigned, means there is nothing to delete.
            if (skin == null || chartID == null) return;
            string path = this.GetPresentPath();
            String[] keys = (String[])skin.GetType().GetProperty("Keys").GetValue(skin, null);
            if (keys == null) return;
            foreach (String key in keys)
            {
                // Only the null check is applied here; File.Delete does not treat an already
                // missing file as an error.
                if (key == null) continue;
                File.Delete(path + Path.DirectorySeparatorChar + chartID + "_SB1_" + key + ".jpg");
                File.Delete(path + Path.DirectorySeparatorChar + chartID + "_SB2_" + key + ".jpg");
            }
        }

        /// <summary>
        /// Paints one pixel in CrossHairColor and saves it as chartID_1x1.GIF; because
        /// CrossHairColor is a trigger property, a color change rewrites this file.
        /// </summary>
        private void Create1x1Image()
        {
            string path = this.GetPresentPath();

            UltraChart chart = (UltraChart)this.Component;

            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1);

            bitmap.SetPixel(0, 0, chart.CrossHairColor);

            bitmap.Save(path + Path.DirectorySeparatorChar + chart.ID + "_1x1.GIF", ImageFormat.Gif);

            bitmap.Dispose();
        }

        /// <summary>
        /// Deletes the crosshair image that Create1x1Image writes.
        /// </summary>
        private void Remove1x1Image()
        {
            UltraChart chart = (UltraChart)this.Component;
            File.Delete(this.GetPresentPath() + Path.DirectorySeparatorChar + chart.ID + "_1x1.GIF");
        }

        /// <summary>
        /// CreateDirectory also creates any missing parent folders of the images path.
        /// </summary>
        private void CreateImagesPath()
        {
            string imgPath = this.GetPresentPath();
            if (!Directory.Exists(imgPath))
            {
                Directory.CreateDirectory(imgPath);
            }
        }

        // At this point it cannot be known if the images path is relative or absolute,
        // so the active document will always be assumed to be the location from which
        // to build a absolute path, unless the current path is already rooted. A Quick 
        // Path for storing the presently calculated image path yielded overall best 
        // optimization results.

        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
        {
            // Changes without event data or without a member are ignored entirely, including the
            // base notification.
            if (ce == null) return;

            if (ce.Member == null) return;
            UltraChart chart = (UltraChart)this.Component;

            // Handles only a real change of ChartImagesPath.
            if (ce.Member.DisplayName.Equals("ChartImagesPath") && ce.NewValue != null && !ce.NewValue.ToString().Equals(ce.OldValue))
            {
                // Forces the next GetPresentPath call to pick up the new ChartImagesPath.
                this.dirtyPath = true;

                // The SR_38 text carries {$old} and {$new} placeholders; Convert.ToString turns a
                // null old value into an empty string.
                string modifiedPath = getActiveDocumentPath(chart);
                string dispmsg = SR.GetString("SR_38");
                dispmsg = dispmsg.Replace("{$old}", Convert.ToString(ce.OldValue));
                dispmsg = dispmsg.Replace("{$new}", ce.NewValue.ToString());

                DialogResult result = System.Windows.Forms.MessageBox.Show(dispmsg, SR.GetString("SR_39"), MessageBoxButtons.YesNo);
                // Only used to test whether the new folder already exists.
                modifiedPath = modifiedPath + Path.DirectorySeparatorChar + ce.NewValue;

                switch (result)
                {
                    case DialogResult.Yes:
                        if (!Directory.Exists(modifiedPath))
                        {
                            DialogResult response = System.Windows.Forms.MessageBox.Show(SR.GetString("SR_40"), SR.GetString("SR_39"), MessageBoxButtons.YesNo);

                            switch (response)
                            {
                                case DialogResult.Yes:
                                    // The change has already been applied, so CreateImagesPath
                                    // creates the folder for the new ChartImagesPath.
                                    this.CreateImagesPath();
                                    break;
                                case DialogResult.No:
                                    // Declining to create the folder reverts the property to its
                                    // previous value.
                                    chart.ChartImagesPath = (string)ce.OldValue;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case DialogResult.No:
                        // Rejecting the new path at the first prompt also reverts it.
                        chart.ChartImagesPath = (string)ce.OldValue;
                        break;
                    default:
                        break;
                }
            }

            // Sprites named after the old ID are deleted here; ID is not a trigger property, so
            // sprites for the new ID appear only the next time SetupDirectories runs.
            if (ce.Member.DisplayName.Equals("ID"))
            {
                Infragistics.UltraChart.Core.Primitives.ScrollBar scroll = new Infragistics.UltraChart.Core.Primitives.ScrollBar(false);
                ASkin skin = Infragistics.UltraChart.Core.Primitives.ScrollBar.sbskin;
                RemoveSBImagesFiles(skin, ce.OldValue as string);
            }

            // ChartImagesPath is itself a trigger, so this runs after the prompts above against
            // whatever path the chart holds by then: the new one if accepted, the old one if
            // reverted.
            if (this.triggerProps.Contains(ce.Member.DisplayName))
            {
                SetupDirectories(chart);
            }

            // While the quick design dialog is open, the base change notification is skipped.
            if (_ChartDesignerDialog != null && _ChartDesignerDialog.Visible == true) return;


            base.OnComponentChanged(sender, ce);

        }
        /// <summary>
        /// Joins the active document's directory with ChartImagesPath using the system separator;
        /// for example "C:\Site" and "ChartImages" give "C:\Site\ChartImages".
        /// </summary>
        private String GetPresentPath()
        {
            if (dirtyPath || PresentImagePath == null)
            {
                UltraChart chart = (UltraChart)this.Component;

                string modifiedPath = getActiveDocumentPath(chart);
                modifiedPath = modifiedPath + Path.DirectorySeparatorChar + chart.ChartImagesPath;

                this.PresentImagePath = modifiedPath;
            }

            return this.PresentImagePath;
        }
        /// <summary>
        /// Looks up a COM-registered type by a fixed CLSID, asks the designer, then the chart's
        /// site, for that service, and reads ActiveDocument.Path from it by late-bound reflection.
        /// When any step yields nothing or an empty path, the process's current directory is
        /// returned.
        /// </summary>
        private string getActiveDocumentPath(object obj)
        {
            // Returns the file path of the active document in Visual Studio .NET
            // or an absolute path to the web application if the chart is placed
            // via drag/drop on the web form designer

            System.Guid sidDte = new Guid("04a72314-32e9-48e2-9b87-a63603454f3e");
            Type type = Type.GetTypeFromCLSID(sidDte, false);
            object path = null;

            if (type != null)
            {
                object service = GetService(type);
                if (service == null)
                {
                    // same for web form designer surface, Site of
                    // component might become available during runtime
                    WebControl wc = null;
                    if (obj is UltraChart)
                    {
                        wc = (UltraChart)obj;
                    }

                    if (wc != null)
                    {
                        service = wc.Site.GetService(type);
                    }
                }
                if (service != null)
                {
                    object activeDocument = type.InvokeMember("ActiveDocument", System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, null, service, new
                        object[0]);
                    if (activeDocument != null)
                    {
                        path = activeDocument.GetType().InvokeMember("Path", System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, null, activeDocument, new object[0]);
                    }
                }
            }

            // Only a non-empty string counts as a document path.
            if (path is String == true && ((String)path).Length > 0)
                return (String)path;
            else
                return Directory.GetCurrentDirectory();

        }

        /// <summary>
        /// Every name in the component's info list is removed from the grid's property set before
        /// base filtering; names not present are ignored.
        /// </summary>
        protected override void PostFilterProperties(IDictionary properties)
        {
            ArrayList deprecated = (ArrayList)((IChartComponent)this.Component).GetComponentInfo();
            if (deprecated != null)
            {
                foreach (object o in deprecated)
                {
                    if (properties.Contains(o.ToString()))
                        properties.Remove(o.ToString());
                }
            }
            base.PostFilterProperties(properties);
        }

        /// <summary>
        /// Points the layout wizard at this chart and shows it modally.
        /// </summary>
        public void SaveLoadLayout(object o, EventArgs e)
        {
            if (Wizard != null)
            {
                Wizard.Component = this.Component;
                Wizard.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the dialog through the host's IUIService when one is available, else by plain
        /// ShowDialog. The finally block disposes the dialog and clears the field, which lets
        /// OnComponentChanged resume base notifications.
        /// </summary>
        public void QuickDesign(object o, EventArgs e)
        {
            _ChartDesignerDialog = null;

            try
            {
                _ChartDesignerDialog = new ChartDesignerDialog(this.Component as UltraChart, this, SR.GetString("KW_Chart"));

                IUIService IUI;
				IUI = this.GetService(typeof(IUIService)) as IUIService;
                if (IUI != null)
                {
                    DialogResult result = IUI.ShowDialog(_ChartDesignerDialog);
                }
                else
                {
                    _ChartDesignerDialog.ShowDialog();
                }
            }
            finally
            {
                if (_ChartDesignerDialog != null) _ChartDesignerDialog.Dispose();
                _ChartDesignerDialog = null;
            }
        }

        /// <summary>
        /// A new wizard is created on every call; nothing is shown if Create returns null.
        /// </summary>
        public void VerbChartWiz(object o, EventArgs e)
        {
            ChartWiz = ChartWizard.Create();
            if (ChartWiz != null)
            {
                ChartWiz.ShowDialog(this.Component);
            }
        }

        /// <summary>
        /// Gets the designer verbs offered for the chart.
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Rebuilt on each read: the base verbs first, then chart wizard, quick design,
                // recreate images and about.
                DesignerVerbCollection verbs = new DesignerVerbCollection();
                verbs.AddRange(base.Verbs);
                verbs.Add(new DesignerVerb(SR.GetString("Verb_ChartWizard"),
                    new EventHandler(VerbChartWiz)));
                verbs.Add(new DesignerVerb(SR.GetString("SR_52"),
                    new EventHandler(QuickDesign)));

                // The integration helper is fetched here as well while still null, so it exists
                // even before any design-time HTML is requested.
                if (this.helper == null)
                {
                    WebFormsReferenceManager ws = this.GetService(typeof(WebFormsReferenceManager)) as WebFormsReferenceManager;
                    this.helper = DesignerHelper.GetIntegrationHelper(this, ws);
                }

                verbs.Add(new DesignerVerb(SR.GetString("SR_47"),
                    new EventHandler(ReCreateImages)));

                verbs.Add(new DesignerVerb(SR.GetString("SR_ABOUT"),
                    new EventHandler(ShowAboutBox)));

                return verbs;

            }
        }

        /// <summary>
        /// Shows nothing unless the component implements IUltraLicensedComponent; the dialog is
        /// disposed when it closes.
        /// </summary>
        private void ShowAboutBox(object sender, EventArgs e)
        {
            IUltraLicensedComponent component = this.Component as IUltraLicensedComponent;

            if (component != null)
            {
                using (AboutDialog dlg = new AboutDialog(component))
                {
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// This Method creates the Images Folder that belongs to the current selected chart on the page
        /// and Recreates the images that occur on the scroll bar - partly to ensure the image sprite is there,
        /// as well as the selective image sheets (1,2 and 3) for the selected resolution.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        public void ReCreateImages(object o, EventArgs e)
        {
            UltraChart chart = (UltraChart)this.Component;
            string modifiedPath = getActiveDocumentPath(chart);
            // This joins with "/" while GetPresentPath joins with the system separator. Both only test or create
            // the same folder location.
            modifiedPath = modifiedPath + "/" + chart.ChartImagesPath;
            // When the folder already exists, the images are rewritten with no prompt.
            if (!Directory.Exists(modifiedPath))
            {
                DialogResult response = System.Windows.Forms.MessageBox.Show(SR.GetString("SR_40"), SR.GetString("SR_39"), MessageBoxButtons.YesNo);

                switch (response)
                {
                    case DialogResult.Yes:
                        this.CreateImagesPath();
                        break;
                    case DialogResult.No:
                        // Declining leaves files untouched; otherwise SetupDirectories creates the
                        // folder if it is still missing and writes or removes the images.
                        return;
                    default:
                        break;
                }
               
            }    
            SetupDirectories(chart);            
        }
    }
}
