using System;

namespace Mivofen.Mini.Config {
    /// <summary>
    /// 診断Kiosk用の設定ファイルが不正な場合
    /// </summary>
    public class BelmeNiaInvalidConfigException : Exception {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BelmeNiaInvalidConfigException() : base("設定ファイルが不正です。") { }
        /// <summary>
        /// メッセージを指定するコンストラクタ。
        /// </summary>
        /// <param name="message">例外メッセージ</param>
        public BelmeNiaInvalidConfigException(string message) : base(message) { }
        /// <summary>
        /// メッセージ、内部例外を指定するコンストラクタ。
        /// </summary>
        /// <param name="message">例外メッセージ</param>
        /// <param name="inner">内部例外</param>
        public BelmeNiaInvalidConfigException(string message, Exception inner) : base(message, inner) { }
    }
}
