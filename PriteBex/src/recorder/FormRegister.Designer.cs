using App.Text;

namespace recorder;

partial class FormRegister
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRegister));
        groupForAgree = new System.Windows.Forms.GroupBox();
        lblGoToLogin = new System.Windows.Forms.Label();
        lblShowMsg = new System.Windows.Forms.Label();
        _lblRegisterShowMsg = new System.Windows.Forms.Label();
        groupForGetCode = new System.Windows.Forms.GroupBox();
        btnGetCode = new System.Windows.Forms.Button();
        lblEnterCodeToRegister = new System.Windows.Forms.Label();
        groupForRegister = new System.Windows.Forms.GroupBox();
        lblRegisterMsgShow = new System.Windows.Forms.Label();
        lblNation = new System.Windows.Forms.Label();
        btnRegister = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        tbxPwd = new System.Windows.Forms.TextBox();
        tbxCode = new System.Windows.Forms.TextBox();
        lblPwd = new System.Windows.Forms.Label();
        lblCode = new System.Windows.Forms.Label();
        lblMsgTwo = new System.Windows.Forms.Label();
        groupForAgree.SuspendLayout();
        groupForGetCode.SuspendLayout();
        groupForRegister.SuspendLayout();
        SuspendLayout();
        // 
        // groupForAgree
        // 
        groupForAgree.Controls.Add(lblGoToLogin);
        groupForAgree.Controls.Add(lblShowMsg);
        groupForAgree.Controls.Add(_lblRegisterShowMsg);
        resources.ApplyResources(groupForAgree, StringTable.TableString442());
        groupForAgree.Name = StringTable.TableString442();
        groupForAgree.TabStop = false;
        // 
        // lblGoToLogin
        // 
        resources.ApplyResources(lblGoToLogin, StringTable.TableString466());
        lblGoToLogin.Name = StringTable.TableString466();
        // 
        // lblShowMsg
        // 
        resources.ApplyResources(lblShowMsg, StringTable.TableString445());
        lblShowMsg.Name = StringTable.TableString445();
        // 
        // _lblRegisterShowMsg
        // 
        resources.ApplyResources(_lblRegisterShowMsg, StringTable.TableString467());
        _lblRegisterShowMsg.ForeColor = System.Drawing.Color.Red;
        _lblRegisterShowMsg.Name = StringTable.TableString467();
        // 
        // groupForGetCode
        // 
        groupForGetCode.Controls.Add(btnGetCode);
        groupForGetCode.Controls.Add(lblEnterCodeToRegister);
        resources.ApplyResources(groupForGetCode, StringTable.TableString468());
        groupForGetCode.Name = StringTable.TableString468();
        groupForGetCode.TabStop = false;
        // 
        // btnGetCode
        // 
        resources.ApplyResources(btnGetCode, StringTable.TableString469());
        btnGetCode.Image = recorder.Properties.Resources.GetBitmap12();
        btnGetCode.Name = StringTable.TableString469();
        btnGetCode.UseVisualStyleBackColor = true;
        btnGetCode.Click += btnGetCode_Click;
        // 
        // lblEnterCodeToRegister
        // 
        resources.ApplyResources(lblEnterCodeToRegister, StringTable.TableString470());
        lblEnterCodeToRegister.Name = StringTable.TableString470();
        // 
        // groupForRegister
        // 
        groupForRegister.Controls.Add(lblRegisterMsgShow);
        groupForRegister.Controls.Add(lblNation);
        groupForRegister.Controls.Add(btnCancel);
        groupForRegister.Controls.Add(btnRegister);
        groupForRegister.Controls.Add(tbxPwd);
        groupForRegister.Controls.Add(tbxCode);
        groupForRegister.Controls.Add(lblPwd);
        groupForRegister.Controls.Add(lblCode);
        resources.ApplyResources(groupForRegister, StringTable.TableString471());
        groupForRegister.Name = StringTable.TableString471();
        groupForRegister.TabStop = false;
        // 
        // lblRegisterMsgShow
        // 
        resources.ApplyResources(lblRegisterMsgShow, StringTable.TableString472());
        lblRegisterMsgShow.Name = StringTable.TableString472();
        // 
        // lblNation
        // 
        resources.ApplyResources(lblNation, StringTable.TableString473());
        lblNation.Name = StringTable.TableString473();
        // 
        // btnRegister
        // 
        resources.ApplyResources(btnRegister, StringTable.TableString475());
        btnRegister.Name = StringTable.TableString475();
        btnRegister.UseVisualStyleBackColor = true;
        btnRegister.Click += btnSendRegisterRequest_Click;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(btnCancel, StringTable.TableString474());
        btnCancel.Name = StringTable.TableString474();
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        // 
        // tbxPwd
        // 
        resources.ApplyResources(tbxPwd, StringTable.TableString476());
        tbxPwd.Name = StringTable.TableString476();
        // 
        // tbxCode
        // 
        resources.ApplyResources(tbxCode, StringTable.TableString477());
        tbxCode.Name = StringTable.TableString477();
        // 
        // lblPwd
        // 
        resources.ApplyResources(lblPwd, StringTable.TableString478());
        lblPwd.Name = StringTable.TableString478();
        // 
        // lblCode
        // 
        resources.ApplyResources(lblCode, StringTable.TableString479());
        lblCode.Name = StringTable.TableString479();
        // 
        // lblMsgTwo
        // 
        resources.ApplyResources(lblMsgTwo, StringTable.TableString480());
        lblMsgTwo.Name = StringTable.TableString480();
        // 
        // FormRegister
        // 
        AcceptButton = btnGetCode;
        resources.ApplyResources(this, StringTable.TableString14());
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = btnCancel;
        Controls.Add(lblMsgTwo);
        Controls.Add(groupForRegister);
        Controls.Add(groupForGetCode);
        Controls.Add(groupForAgree);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.TableString481();
        Load += FormRegister_Load;

        groupForAgree.ResumeLayout(false);
        groupForGetCode.ResumeLayout(false);
        groupForRegister.ResumeLayout(false);
        groupForRegister.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox groupForAgree;
    private System.Windows.Forms.Label _lblRegisterShowMsg;
    private System.Windows.Forms.GroupBox groupForGetCode;
    private System.Windows.Forms.Button btnGetCode;
    private System.Windows.Forms.Label lblEnterCodeToRegister;
    private System.Windows.Forms.GroupBox groupForRegister;
    private System.Windows.Forms.Label lblRegisterMsgShow;
    private System.Windows.Forms.Button btnRegister;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.TextBox tbxPwd;
    private System.Windows.Forms.TextBox tbxCode;
    private System.Windows.Forms.Label lblPwd;
    private System.Windows.Forms.Label lblCode;
    private System.Windows.Forms.Label lblNation;
    private System.Windows.Forms.Label lblMsgTwo;
    private System.Windows.Forms.Label lblShowMsg;
    private System.Windows.Forms.Label lblGoToLogin;
}
