/*
 * Shows any object in a PropertyGrid that fills the control, as one of the view tab pages built on
 * ViewUserControl. It has no presenter, so the grid is filled only when LoadViewDetails is called
 * directly with the object to show. ResetControl hides and empties the grid. Dispose releases the
 * grid before the base class unregisters presenter events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    internal class PropertiesView : ViewUserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PropertyGrid m_propertyGrid;
        string CLASS_NAME = "PropertiesView";

        public PropertiesView()
        {
            InitializeComponent();
        }

        #region Private Methods

        /// <summary>
        /// This runs from the ViewUserControl constructor before this constructor's body, so
        /// m_propertyGrid does not exist yet here. Assigning null registers no presenter events.
        /// </summary>
        protected override void createPresenter()
        {
            // none in this case
            ObjViewPresenter = null;
        }

        #endregion

        #region Internal Methods

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            // This stays false for null input or when the grid throws. It becomes true only after
            // the object is on the grid.
            bool isSucess = false;
            try
            {
                // The start or no-preview background is set first, so that image shows while the
                // grid stays hidden for null input.
                SetNoPreviewImage();
                m_propertyGrid.Visible = false;
                if(p_viewDetails !=null)
                {
                    m_propertyGrid.Visible = true;
                    m_propertyGrid.SelectedObject = p_viewDetails;
                    // The grid shows its commands pane when the selected object offers designer
                    // verbs.
                    m_propertyGrid.CommandsVisibleIfAvailable = true;
                    m_propertyGrid.Refresh();
                    isSucess = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
            }
            return isSucess;
        }

        internal override void ResetControl()
        {
            try
            {
                // Clearing SelectedObject drops the grid's reference to the last item.
                // base.ResetControl then clears IsViewAlreadyLoaded.
                m_propertyGrid.Visible = false;
                m_propertyGrid.SelectedObject = null;
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        #endregion
   
        #region Dispose Methods

        /// <summary>
        /// Disposes the model control and your members
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                if(m_propertyGrid != null)
                {
                    m_propertyGrid.Dispose();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }

            // call our dispose of our members
            try
            {
                // This calls the DisposeMembers declared here, which hides the base method of that
                // name. base.Dispose below then runs the base version, which unregisters presenter
                // events. Both run whether or not disposing is true.
                DisposeMembers();
            }
            catch( Exception ex )
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", ex);
            }

            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.m_propertyGrid.Margin = new System.Windows.Forms.Padding(0);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new System.Drawing.Size(150, 150);
            this.m_propertyGrid.TabIndex = 0;
            // 
            // PropertiesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_propertyGrid);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PropertiesView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
