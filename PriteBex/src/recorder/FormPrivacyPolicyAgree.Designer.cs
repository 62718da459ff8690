using App.Text;

namespace recorder;

partial class FormPrivacyPolicyAgree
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrivacyPolicyAgree));
        lblPrivacyPolicyTitle = new System.Windows.Forms.Label();
        grpBottom = new System.Windows.Forms.GroupBox();
        btnAgree = new System.Windows.Forms.Button();
        btnDisagree = new System.Windows.Forms.Button();
        lblShow = new System.Windows.Forms.Label();
        grpMiddle = new System.Windows.Forms.GroupBox();
        labelLinkPrivacyPolicy = new System.Windows.Forms.LinkLabel();
        labelLinkUserPolicy = new System.Windows.Forms.LinkLabel();
        label3 = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        label1 = new System.Windows.Forms.Label();
        lblPointSeven = new System.Windows.Forms.Label();
        lblPointSix = new System.Windows.Forms.Label();
        lblPointFive = new System.Windows.Forms.Label();
        lblPointFour = new System.Windows.Forms.Label();
        lblPointThree = new System.Windows.Forms.Label();
        grpBottom.SuspendLayout();
        grpMiddle.SuspendLayout();
        SuspendLayout();
        // 
        // lblPrivacyPolicyTitle
        // 
        resources.ApplyResources(lblPrivacyPolicyTitle, StringTable.TableString441());
        lblPrivacyPolicyTitle.Name = StringTable.TableString441();
        // 
        // grpBottom
        // 
        grpBottom.Controls.Add(btnDisagree);
        grpBottom.Controls.Add(btnAgree);
        grpBottom.Controls.Add(lblShow);
        resources.ApplyResources(grpBottom, StringTable.TableString442());
        grpBottom.Name = StringTable.TableString442();
        grpBottom.TabStop = false;
        // 
        // btnAgree
        // 
        btnAgree.DialogResult = System.Windows.Forms.DialogResult.Yes;
        resources.ApplyResources(btnAgree, StringTable.TableString444());
        btnAgree.Name = StringTable.TableString444();
        btnAgree.UseVisualStyleBackColor = true;
        // 
        // btnDisagree
        // 
        btnDisagree.DialogResult = System.Windows.Forms.DialogResult.No;
        resources.ApplyResources(btnDisagree, StringTable.TableString443());
        btnDisagree.Name = StringTable.TableString443();
        btnDisagree.UseVisualStyleBackColor = true;
        // 
        // lblShow
        // 
        resources.ApplyResources(lblShow, StringTable.TableString445());
        lblShow.Name = StringTable.TableString445();
        // 
        // grpMiddle
        // 
        grpMiddle.Controls.Add(labelLinkPrivacyPolicy);
        grpMiddle.Controls.Add(labelLinkUserPolicy);
        grpMiddle.Controls.Add(label3);
        grpMiddle.Controls.Add(label2);
        grpMiddle.Controls.Add(label1);
        grpMiddle.Controls.Add(lblPointSeven);
        grpMiddle.Controls.Add(lblPointSix);
        grpMiddle.Controls.Add(lblPointFive);
        grpMiddle.Controls.Add(lblPointFour);
        grpMiddle.Controls.Add(lblPointThree);
        resources.ApplyResources(grpMiddle, StringTable.TableString446());
        grpMiddle.Name = StringTable.TableString446();
        grpMiddle.TabStop = false;
        // 
        // labelLinkPrivacyPolicy
        // 
        labelLinkPrivacyPolicy.AutoEllipsis = true;
        resources.ApplyResources(labelLinkPrivacyPolicy, StringTable.TableString447());
        labelLinkPrivacyPolicy.Name = StringTable.TableString447();
        labelLinkPrivacyPolicy.TabStop = true;
        // 
        // labelLinkUserPolicy
        // 
        labelLinkUserPolicy.AutoEllipsis = true;
        resources.ApplyResources(labelLinkUserPolicy, StringTable.TableString448());
        labelLinkUserPolicy.Name = StringTable.TableString448();
        labelLinkUserPolicy.TabStop = true;
        // 
        // label3
        // 
        label3.AutoEllipsis = true;
        resources.ApplyResources(label3, StringTable.TableString449());
        label3.Name = StringTable.TableString449();
        // 
        // label2
        // 
        resources.ApplyResources(label2, StringTable.TableString450());
        label2.Name = StringTable.TableString450();
        // 
        // label1
        // 
        resources.ApplyResources(label1, StringTable.TableString451());
        label1.Name = StringTable.TableString451();
        // 
        // lblPointSeven
        // 
        resources.ApplyResources(lblPointSeven, StringTable.TableString452());
        lblPointSeven.Name = StringTable.TableString452();
        // 
        // lblPointSix
        // 
        resources.ApplyResources(lblPointSix, StringTable.TableString453());
        lblPointSix.Name = StringTable.TableString453();
        // 
        // lblPointFive
        // 
        resources.ApplyResources(lblPointFive, StringTable.TableString454());
        lblPointFive.Name = StringTable.TableString454();
        // 
        // lblPointFour
        // 
        resources.ApplyResources(lblPointFour, StringTable.TableString455());
        lblPointFour.Name = StringTable.TableString455();
        // 
        // lblPointThree
        // 
        resources.ApplyResources(lblPointThree, StringTable.TableString456());
        lblPointThree.Name = StringTable.TableString456();
        // 
        // FormPrivacyPolicyAgree
        // 
        AcceptButton = btnAgree;
        resources.ApplyResources(this, StringTable.TableString14());
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = btnDisagree;
        Controls.Add(grpBottom);
        Controls.Add(lblPrivacyPolicyTitle);
        Controls.Add(grpMiddle);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.TableString457();
        grpBottom.ResumeLayout(false);
        grpMiddle.ResumeLayout(false);
        grpMiddle.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblPrivacyPolicyTitle;
    private System.Windows.Forms.GroupBox grpBottom;
    private System.Windows.Forms.Button btnAgree;
    private System.Windows.Forms.Button btnDisagree;
    private System.Windows.Forms.Label lblShow;
    private System.Windows.Forms.GroupBox grpMiddle;
    private System.Windows.Forms.Label lblPointSeven;
    private System.Windows.Forms.Label lblPointSix;
    private System.Windows.Forms.Label lblPointFive;
    private System.Windows.Forms.Label lblPointFour;
    private System.Windows.Forms.Label lblPointThree;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.LinkLabel labelLinkPrivacyPolicy;
    private System.Windows.Forms.LinkLabel labelLinkUserPolicy;
}
