/*
 * A user control shown before a copy starts. The owner sets SourcePaths, ResultFolder,
 * OverwriteExistingFiles and the task object m_oTask before the control loads. On Load it builds
 * the summary labels, or shows an error and raises RequestCancel. The Copy button marks the task
 * as processing and raises RequestCopy, and Cancel marks it as cancelled and raises RequestCancel.
 * Both buttons store the checkbox state back into OverwriteExistingFiles, so handlers can read it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Tasks.FileTasks.Copy {
  public class TaskViewFileOperationCopyPrepare : TaskViewFileOperationBase {
    private Button buttonClose;
    private Label labelIcon;
    private CheckBox checkBoxOverwriteExistingFiles;
    private Button buttonCopy;
    private Label labelSource;
    private Label labelResult;
    
    /* events */
    public event EventHandler RequestCopy = null;
    public event EventHandler RequestCancel = null;

    /* properties */
    public List<string> SourcePaths {
      get {return(m_arrSourcePaths);}
      set {m_arrSourcePaths = value;}
    }
    public string ResultFolder {
      get {return(m_strResultFolder);}
      set {m_strResultFolder = value;}
    }
    public bool OverwriteExistingFiles {
      get {return (m_bOverwriteExistingFiles);}
      set {m_bOverwriteExistingFiles = value;}
    }

    /* variables */
    private List<string> m_arrSourcePaths = new List<string>();
    private string m_strResultFolder = "";
    private bool m_bOverwriteExistingFiles = false;
    private System.ComponentModel.IContainer components = null;

    public TaskViewFileOperationCopyPrepare() {
      InitializeComponent();
    }

    /// <summary>
    /// The properties are read only here, so they must be set before the control first loads; later
    /// changes do not update the labels.
    /// </summary>
    private void TaskViewFileCopyPrepare_Load(object sender, EventArgs e) {
      if(!CreateTask()) {
        labelSource.Text = "Unknown error occured";
        labelResult.Text = "Please close application";
        if(null != RequestCancel) RequestCancel(this, null);
        return;
      }
      // The checkbox takes the property value only after a successful setup.
      checkBoxOverwriteExistingFiles.Checked = m_bOverwriteExistingFiles;
    }


    private void buttonCopy_Click(object sender, EventArgs e) {
      m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusProcess;
      // The checkbox is read before the event is raised, so RequestCopy handlers see the user's
      // final choice.
      m_bOverwriteExistingFiles = checkBoxOverwriteExistingFiles.Checked;
      if(null != RequestCopy) RequestCopy(this, null);
    }

    private void buttonClose_Click(object sender, EventArgs e) {
      m_bOverwriteExistingFiles = checkBoxOverwriteExistingFiles.Checked;
      m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel;
      if(null != RequestCancel) RequestCancel(this, null);
    }

    #region Method CreateTask
    /// <summary>
    /// Fails when there is no task, no source path, or an empty result folder. With several paths
    /// it lists the part after the last directory separator, for example "Copy 2 items: "x.txt",
    /// "y"". Paths with no separator are left out but still counted.
    /// </summary>
    private bool CreateTask() {
      if(null == m_oTask) return(false);
      if(m_arrSourcePaths.Count < 1 || m_strResultFolder.Length < 1) return(false);

      labelResult.Text = "To \"" + m_strResultFolder + "\"";

      if(m_arrSourcePaths.Count == 1) {
        labelSource.Text = "Copy \"" + m_arrSourcePaths[0] + "\"";
      } else {
        labelSource.Text = "Copy " + m_arrSourcePaths.Count.ToString() + " items: ";
        bool bFirst = false;
        for(int x = 0; x < m_arrSourcePaths.Count; x++) {
          // Names at indexes 0 to 10 are listed, at most 11; reaching index 11 appends ", ..." and
          // stops.
          if(x > 10) {
            labelSource.Text += ", ...";
            break;
          }
          string strPath = m_arrSourcePaths[x];
          int iLast = strPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
          if(iLast < 0) continue;
          // bFirst becomes true once a name is written, so commas go only between names, even when
          // skipped paths come first.
          if(bFirst) labelSource.Text += ", ";
          labelSource.Text += "\"" + strPath.Substring(iLast + 1, strPath.Length - iLast - 1).ToString() + "\"";
          bFirst = true;
        }
      }
      return(true);
    }
    #endregion
    #region Dispose, Designer, etc.
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
          this.buttonClose = new System.Windows.Forms.Button();
          this.checkBoxOverwriteExistingFiles = new System.Windows.Forms.CheckBox();
          this.buttonCopy = new System.Windows.Forms.Button();
          this.labelIcon = new System.Windows.Forms.Label();
          this.labelSource = new System.Windows.Forms.Label();
          this.labelResult = new System.Windows.Forms.Label();
          this.SuspendLayout();
          // 
          // buttonClose
          // 
          this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.buttonClose.Location = new System.Drawing.Point(478, 41);
          this.buttonClose.Name = "buttonClose";
          this.buttonClose.Size = new System.Drawing.Size(75, 23);
          this.buttonClose.TabIndex = 5;
          this.buttonClose.Text = "Cancel";
          this.buttonClose.UseVisualStyleBackColor = true;
          this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
          // 
          // checkBoxOverwriteExistingFiles
          // 
          this.checkBoxOverwriteExistingFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.checkBoxOverwriteExistingFiles.AutoSize = true;
          this.checkBoxOverwriteExistingFiles.Location = new System.Drawing.Point(53, 45);
          this.checkBoxOverwriteExistingFiles.Name = "checkBoxOverwriteExistingFiles";
          this.checkBoxOverwriteExistingFiles.Size = new System.Drawing.Size(130, 17);
          this.checkBoxOverwriteExistingFiles.TabIndex = 3;
          this.checkBoxOverwriteExistingFiles.Text = "Overwrite existing files";
          this.checkBoxOverwriteExistingFiles.UseVisualStyleBackColor = true;
          // 
          // buttonCopy
          // 
          this.buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.buttonCopy.Location = new System.Drawing.Point(397, 41);
          this.buttonCopy.Name = "buttonCopy";
          this.buttonCopy.Size = new System.Drawing.Size(75, 23);
          this.buttonCopy.TabIndex = 4;
          this.buttonCopy.Text = "Copy";
          this.buttonCopy.UseVisualStyleBackColor = true;
          this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
          // 
          // labelIcon
          // 
          this.labelIcon.Image = global::SE.Controls.Properties.Resources.IconQuestion;
          this.labelIcon.Location = new System.Drawing.Point(6, 6);
          this.labelIcon.Name = "labelIcon";
          this.labelIcon.Size = new System.Drawing.Size(34, 34);
          this.labelIcon.TabIndex = 0;
          // 
          // labelSource
          // 
          this.labelSource.AutoEllipsis = true;
          this.labelSource.Location = new System.Drawing.Point(50, 6);
          this.labelSource.Name = "labelSource";
          this.labelSource.Size = new System.Drawing.Size(503, 16);
          this.labelSource.TabIndex = 1;
          this.labelSource.Text = "Preparing...";
          // 
          // labelResult
          // 
          this.labelResult.AutoEllipsis = true;
          this.labelResult.Location = new System.Drawing.Point(50, 22);
          this.labelResult.Name = "labelResult";
          this.labelResult.Size = new System.Drawing.Size(503, 18);
          this.labelResult.TabIndex = 2;
          // 
          // TaskViewFileOperationCopyPrepare
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.labelResult);
          this.Controls.Add(this.labelSource);
          this.Controls.Add(this.buttonClose);
          this.Controls.Add(this.labelIcon);
          this.Controls.Add(this.checkBoxOverwriteExistingFiles);
          this.Controls.Add(this.buttonCopy);
          this.MinimumSize = new System.Drawing.Size(300, 70);
          this.Name = "TaskViewFileOperationCopyPrepare";
          this.Size = new System.Drawing.Size(559, 70);
          this.Load += new System.EventHandler(this.TaskViewFileCopyPrepare_Load);
          this.ResumeLayout(false);
          this.PerformLayout();

    }
    #endregion Component Designer generated code
    #endregion Dispose, Designer, etc.

  }

}
