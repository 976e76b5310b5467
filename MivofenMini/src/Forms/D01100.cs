using System;
using Mivofen.Common.Data;

namespace Mivofen.Mini.Forms
{
	/// <summary>
	/// D01100
	/// </summary>
	public class D01100 : Mivofen.Common.Dialog.EmployeeViewDialog
	{
		#region 初期化

		/// <summary>
		/// 社員情報の表示ダイアログクラスのインスタンスを初期化する。
		/// </summary>
		/// <param name="gridView">呼び出し元の社員情報一覧</param>
		/// <param name="collectionKeyName">社員情報コレクションのキーネーム</param>
		public D01100(Mivofen.Common.Controls.DkDataGridView gridView, string collectionKeyName) : base(gridView, collectionKeyName)
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// TC コンポーネントの初期化
		/// </summary>
		public override bool Initialize()
		{
			//証明書
			Mivofen.Mini.Forms.D01060 d01060 = new Mivofen.Mini.Forms.D01060("");
			// The documents dialog is made read-only so this view cannot change the stored
			// documents.
			d01060.ReadOnly = true;
			// The dialog must be assigned before base.Initialize() runs, in case the base uses it
			// while initializing.
			this.selfControl.DocumentsDialog = d01060;

			// 基底呼び出し
			return base.Initialize();
		}

		/// <summary>
		/// フォームロード
		/// </summary>
		/// <param name="sender">イベントの送信元</param>
		/// <param name="e">イベントのデータ</param>
		private void D01100_Load(object sender, EventArgs e)
		{
		}

		#endregion

		#region イベント処理

		#region HelpShow() - ヘルプ表示
		/// <summary>
		/// HelpShow
		/// ヘルプを表示するメソッド
		/// </summary>
		protected override void HelpShow()
		{
			Mini.Utility.MiniUtility.Help();
		}
		#endregion

		#region GetEmployeeForServer(int index, out DkEmployee employee) - サーバーから従業員情報を取得する（役員）
		/// <summary>
		/// サーバーから従業員情報を取得する（役員）
		/// </summary>
		/// <param name="index">情報を取得する従業員リストのインデックス</param>
		/// <param name="employee">取得した従業員情報（HPMiniと同様の型）</param>
		/// <returns>情報の取得が成功したかどうか</returns>
		protected override bool GetEmployeeForServer(int index, out DkEmployee employee)
		{
			//ウェイトカーソル
			using(Mivofen.Common.Utility.WaitCursor wait = new Mivofen.Common.Utility.WaitCursor())
			{
				//情報の初期化
				employee = null;

				//選択された従業員情報の取得
				RenratiaClient.Bop.MnCollection.Data.TccapBopMncEmployeeHeader targetEmployee
					= (RenratiaClient.Bop.MnCollection.Data.TccapBopMncEmployeeHeader)this.gridView.Rows[index].Tag;

				//従業員キー
				string employeeKeyName = targetEmployee.EmployeeKeyName;

				//監査ログの書き込み
				if(! BelmeNiaBopAccessLog.BeforeWriteMnc("データの表示", targetEmployee.Name + "の情報を表示しました。", true)) return false;

				// The audit entry is written before any data is fetched; if it cannot be written,
				// nothing is loaded and the caller gets false with employee still null.
				try
				{
					//ミニサービスからの取得する情報を作る
					RenratiaClient.Bop.MiniService.TccapBopMiniService bop = BelmeNiaLoginManager.Instance.GetBopMiniService();
					// The three document requests run in the order identification front, back,
					// number confirmation and are passed to Convert in that order; Convert takes
					// them by position.
					employee
						= Mivofen.Mini.Utility.EmployeeDialogUtility.Convert(employeeKeyName,
						bop.GetEmployeeInfo(this.collectionKeyName, employeeKeyName),
						bop.GetEmployeeDocument(this.collectionKeyName,
						employeeKeyName, RenratiaClient.Bop.MnCollection.Data.TccapBopMncDocumentType.IdentificationFrontSide),
						bop.GetEmployeeDocument(this.collectionKeyName,
						employeeKeyName, RenratiaClient.Bop.MnCollection.Data.TccapBopMncDocumentType.IdentificationBackSide),
						bop.GetEmployeeDocument(this.collectionKeyName,
						employeeKeyName, RenratiaClient.Bop.MnCollection.Data.TccapBopMncDocumentType.ConfirmationOfIdentificationNumber));

					//成功した
					return true;
				}
				catch(RenratiaClient.Bop.Common.TccapBopDataNotFoundException)
				{
					// A missing record means the employee may have been deleted since the list was
					// built, so IsUpdate is set to have the list redrawn.
					BelmeNiaMessage.Show(this, MsgId.DKMS_20180);

					//再描画する ※削除されているかもしれないので
					this.IsUpdate = true;
				}
				catch(Exception)
				{
					// Any other failure shows a general load error and leaves employee null; the
					// list is not marked for redraw.
					BelmeNiaMessage.Show(this, MsgId.DKMS_10240);
				}

				//失敗した
				return false;
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
				components.Dispose();
			// The base must always be disposed, even when components is null.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.bottomPanel.SuspendLayout();
            this.windowScrollPanel.SuspendLayout();
            this.windowSizePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // D01100
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "D01100";
            this.Load += new System.EventHandler(this.D01100_Load);
            this.bottomPanel.ResumeLayout(false);
            this.windowScrollPanel.ResumeLayout(false);
            this.windowSizePanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
