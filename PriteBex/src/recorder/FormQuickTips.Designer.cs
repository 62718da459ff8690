using App.Text;

namespace recorder;

partial class FormQuickTips
{
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows 窗体设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要修改
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuickTips));
        btnClose = new System.Windows.Forms.Button();
        lblContent = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // btnClose
        // 
        resources.ApplyResources(btnClose, StringTable.TableString17());
        btnClose.Name = StringTable.TableString17();
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += btnClose_Click;
        // 
        // lblContent
        // 
        resources.ApplyResources(lblContent, StringTable.TableString126());
        lblContent.Name = StringTable.TableString126();
        // 
        // FormQuickTips
        // 
        resources.ApplyResources(this, StringTable.TableString14());
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(lblContent);
        Controls.Add(btnClose);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.TableString458();
        ShowInTaskbar = false;
        Load += FormQuickTips_Load;
        Paint += FormQuickTips_Paint;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Label lblContent;
}
