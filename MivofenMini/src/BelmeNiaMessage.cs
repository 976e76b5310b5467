/*
 * Shows the program's fixed message boxes by id. A static table maps each MsgId to its text,
 * buttons and icon, and both Show overloads look the id up there. They pass that entry to
 * MessageBox.Show with the application title from resources as the caption. The table is built
 * once, before the class is first used. Entries with OKCancel or YesNo buttons are questions, so
 * callers must compare the returned DialogResult with OK or Yes; OK-only entries return OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Mivofen.Mini.Properties;

namespace Mivofen.Mini
{
    /// <summary>
    /// メッセージIdに対応するメッセージボックスを表示します。
    /// </summary>
    public static class BelmeNiaMessage
    {
        /// <summary>
        /// These aliases shorten the table rows; the three button sets and four icons here are
        /// exactly the combinations the table uses.
        /// </summary>
        private const MessageBoxButtons OK = MessageBoxButtons.OK;
        private const MessageBoxButtons OKCancel = MessageBoxButtons.OKCancel;
        private const MessageBoxButtons YesNo = MessageBoxButtons.YesNo;
        private const MessageBoxIcon Info = MessageBoxIcon.Information;
        private const MessageBoxIcon Warn = MessageBoxIcon.Warning;
        private const MessageBoxIcon Err = MessageBoxIcon.Error;
        private const MessageBoxIcon Ask = MessageBoxIcon.Question;

        /// <summary>
        /// メッセージIdごとの本文、ボタン、アイコン
        /// </summary>
        private static readonly Dictionary<MsgId, Tuple<string, MessageBoxButtons, MessageBoxIcon>> messages
            = new Dictionary<MsgId, Tuple<string, MessageBoxButtons, MessageBoxIcon>>
        {
            // ログイン
            { MsgId.DKMS_10030, Item("Pコードを入力してください。", OK, Warn) },
            { MsgId.DKMS_10040, Item("ログインIDを入力してください。", OK, Warn) },
            { MsgId.DKMS_10050, Item("パスワードを入力してください。", OK, Warn) },
            { MsgId.DKMS_10060, Item("ログインに失敗しました。回線状況やネットワークの設定等をご確認の上、再度ログインをしてください。", OK, Err) },
            { MsgId.DKMS_10070, Item("現在、サーバはサービス停止中、もしくはメンテナンス中のためご利用できません。", OK, Err) },
            { MsgId.DKMS_10080, Item("Pコード、ログインID、パスワードが正しくありません。ご確認の上、再度入力してください。", OK, Warn) },
            { MsgId.DKMS_10230, Item("MN収集の対象が見つかりません。", OK, Warn) },
            { MsgId.DKMS_10290, Item("体験版Pコードの有効期限切れです。ご利用いただくには製品版のご購入が必要です。", OK, Warn) },
            { MsgId.DKMS_10300, Item("ログイン済みです。", OK, Warn) },
            // 収集対象者の登録・編集・削除
            { MsgId.DKMS_10110, Item("収集対象者の登録可能数を超えるため、登録できません。", OK, Warn) },
            { MsgId.DKMS_10240, Item("サーバとの通信に失敗したか、ログインの有効期限が切れました。再度ログインしてください。", OK, Err) },
            { MsgId.DKMS_10250, Item("現在、この操作は実行できません。", OK, Warn) },
            { MsgId.DKMS_10260, Item("対象のデータが見つかりません。他の利用者により削除された可能性があります。", OK, Warn) },
            { MsgId.DKMS_20010, Item("選択した収集対象者の情報を削除します。よろしいですか？", OKCancel, Ask) },
            { MsgId.DKMS_20180, Item("収集対象者の情報が見つかりません。他の利用者により削除された可能性があります。", OK, Warn) },
            // アクセスログ
            { MsgId.DKMS_10270, Item("この操作を行う権限がないか、ログインの有効期限が切れているため、処理を実行できません。", OK, Err) },
            { MsgId.DKMS_10280, Item("アクセスログの記録に失敗したため、処理を中止しました。", OK, Err) },
            // インポート・エクスポート
            { MsgId.DKMS_10450, Item("ファイルの種類を選択してください。", OK, Warn) },
            { MsgId.DKMS_10310, Item("Excelがインストールされていないため、Excelファイルからインポートできません。", OK, Warn) },
            { MsgId.DKMS_10130, Item("ファイルの書き込みに失敗しました。", OK, Err) },
            { MsgId.DKMS_20100, Item("エクスポートが完了しました。", OK, Info) },
            { MsgId.DKMS_10140, Item("指定されたファイルが見つかりません。ファイルの指定をご確認ください。", OK, Warn) },
            { MsgId.DKMS_10160, Item("データ取込処理を実行できません。", OK, Err) },
            { MsgId.DKMS_10170, Item("取り込むデータがありません。", OK, Warn) },
            { MsgId.DKMS_10180, Item("ファイルの内容にエラーがあるため、取り込めません。エラーログを保存しますか？", YesNo, Ask) },
            { MsgId.DKMS_10190, Item("取り込む件数が収集対象者の登録可能数を超えています。", OK, Warn) },
            { MsgId.DKMS_10320, Item("必須項目が入力されていないデータがあります。", OK, Warn) },
            { MsgId.DKMS_10330, Item("取り込めなかったデータがあります。エラーログを保存しますか？", YesNo, Ask) },
            { MsgId.DKMS_20090, Item("インポートが完了しました。", OK, Info) },
            { MsgId.DKMS_20110, Item("インポートを中止します。よろしいですか？", OKCancel, Ask) },
            { MsgId.DKMS_20120, Item("取り込む収集対象者を選択してください。", OK, Warn) },
            { MsgId.DKMS_20130, Item("選択した収集対象者を取り込みます。よろしいですか？", OKCancel, Ask) },
            { MsgId.DKMS_20140, Item("選択したデータに同じ収集対象者が重複しています。", OK, Warn) },
            { MsgId.DKMS_20190, Item("登録済みの収集対象者の情報は、取り込むデータで置き換えられます。よろしいですか？", OKCancel, Warn) },
            { MsgId.DKMS_20200, Item("登録済みの収集対象者をすべて削除してから取り込みます。よろしいですか？", OKCancel, Warn) },
            // パスワード変更
            { MsgId.DKMS_10340, Item("現在のパスワードを入力してください。", OK, Warn) },
            { MsgId.DKMS_10350, Item("新しいパスワードを入力してください。", OK, Warn) },
            { MsgId.DKMS_10360, Item("新しいパスワード(確認)を入力してください。", OK, Warn) },
            { MsgId.DKMS_10370, Item("新しいパスワードと確認用のパスワードが一致しません。", OK, Warn) },
            { MsgId.DKMS_10380, Item("現在のパスワードが正しくありません。", OK, Warn) },
            { MsgId.DKMS_10390, Item("新しいパスワードが現在のパスワードと同じです。別のパスワードを入力してください。", OK, Warn) },
            { MsgId.DKMS_10400, Item("パスワードの変更に失敗しました。", OK, Err) },
        };

        /// <summary>
        /// Packs one table row as text, buttons and icon, which Show reads back as Item1, Item2 and
        /// Item3.
        /// </summary>
        private static Tuple<string, MessageBoxButtons, MessageBoxIcon> Item(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Tuple.Create(text, buttons, icon);
        }

        /// <summary>
        /// メッセージを表示します。
        /// </summary>
        /// <param name="id">メッセージId</param>
        /// <returns>押されたボタン</returns>
        public static DialogResult Show(MsgId id)
        {
            // Delegates with a null owner, so the text, buttons and caption come from the same
            // lookup as the owner overload.
            return Show(null, id);
        }

        /// <summary>
        /// オーナーを指定してメッセージを表示します。
        /// </summary>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <param name="id">メッセージId</param>
        /// <returns>押されたボタン</returns>
        public static DialogResult Show(IWin32Window owner, MsgId id)
        {
            // The dictionary indexer throws KeyNotFoundException for an id with no row, so every
            // MsgId that is shown needs an entry in the table. A second row with the same id would
            // instead throw when the table is built, because the collection initializer calls Add.
            var message = messages[id];
            // Example: DKMS_20010 shows its delete confirmation with OK and Cancel buttons and the
            // question icon, and returns Cancel when the user declines, which the caller must
            // treat as aborting the delete.
            return MessageBox.Show(owner, message.Item1, Resources.ApplicationTitle, message.Item2, message.Item3);
        }
    }
}
