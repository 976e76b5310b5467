/*
 * Adds custom items to a form's system menu and runs a handler when one of them is chosen. The
 * constructor finds the Close command and records its position. AddMenu and AddSeparator insert
 * just above that position and then advance it, so added items appear in call order directly
 * before Close. AddMenu also records each item's ID with its handler. WindowMenuProc looks up the
 * command ID of a WM_SYSCOMMAND message in that table and invokes the handler with the form as
 * sender.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Mivofen.Mini.Forms.Controls
{
    /// <summary>
    /// システム メニューのコントロールクラス
    /// </summary>
    internal class SystemMenuControl
    {
        /// <summary>
        /// Managed mirror of the Win32 menu item description passed to InsertMenuItem. The layout
        /// is sequential, so the field order must stay as it is.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct MENUITEMINFO
        {
            public uint cbSize;
            public uint fMask;
            public uint fType;
            public uint fState;
            public uint wID;
            public IntPtr hSubMenu;
            public IntPtr hbmpChecked;
            public IntPtr hbmpUnchecked;
            public IntPtr dwItemData;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string dwTypeData;
            public uint cch;
            public IntPtr hbmpItem;
            public static uint sizeOf
            {
                // Computed from the marshaled layout, so cbSize always matches the size of the
                // structure handed to the native call.
                get { return (uint)Marshal.SizeOf(typeof(MENUITEMINFO)); }
            }
        }
        // メニューアイテムのタイプ
        private const uint MFT_SEPARATOR = 0x800;
        private const uint MFT_STRING = 0;
        // メニューアイテム情報のマスク
        private const uint MIIM_FTYPE = 0x100;
        private const uint MIIM_STRING = 0x40;
        private const uint MIIM_ID = 0x2;
        // システム メニューの閉じる
        private const uint SC_CLOSE = 0xf060;
        // ウィンドウ メッセージ
        private const int WM_SYSCOMMAND = 0x112;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("user32.dll")]
        private static extern int GetMenuItemCount(IntPtr hMenu);
        [DllImport("user32.dll")]
        private static extern uint GetMenuItemID(IntPtr hMenu, int nPos);
        [DllImport("user32.dll")]
        private static extern bool InsertMenuItem(IntPtr hMenu, uint uItem,
            bool fByPosition, ref MENUITEMINFO lpmii);

        private Form form;
        // 制御対象のフォームのシステム メニューハンドル
        private IntPtr systemMenuHandle;
        // システム メニューの閉じるの位置
        private int closePos;
        // リスト
        private Dictionary<uint, EventHandler> eventDictionary;

        /// <summary>
        /// システム メニューのコントロールクラスのインスタンスを初期化する。
        /// </summary>
        /// <param name="form">フォーム</param>
        public SystemMenuControl(Form form)
        {
            this.form = form;
            // Passing false returns the menu the window currently uses, so insertions show in the
            // form's real system menu. Reading form.Handle creates the window handle if it does
            // not exist yet.
            this.systemMenuHandle = GetSystemMenu(form.Handle, false);

            var count = GetMenuItemCount(this.systemMenuHandle);

            // Fallback for when no item has the SC_CLOSE ID: new items then go before the last
            // item.
            this.closePos = count - 1;

            // Scans from the end and stops at the last position whose ID is SC_CLOSE. For example,
            // with 7 items and Close at position 6, the first check matches and closePos becomes
            // 6.
            for (var i = count - 1; i >= 0; i--)
            {
                var id = GetMenuItemID(this.systemMenuHandle, i);
                if (id == SC_CLOSE)
                {
                    this.closePos = i;
                    break;
                }
            }

            this.eventDictionary = new Dictionary<uint, EventHandler>();
        }

        /// <summary>
        /// システム メニューを追加する。セパレータやサブメニューはサポートしない。
        /// </summary>
        /// <param name="menuName">メニュー名</param>
        /// <param name="id">ID</param>
        /// <param name="eventHandler">イベント処理</param>
        /// <returns>追加に成功した場合は <c>true</c></returns>
        public bool AddMenu(string menuName, uint id,
            EventHandler eventHandler)
        {
            MENUITEMINFO mii = new MENUITEMINFO();
            mii.cbSize = MENUITEMINFO.sizeOf;
            // Only the text and ID are flagged as valid, so Windows reads dwTypeData and wID and
            // ignores fType and the other fields.
            mii.fMask = MIIM_STRING | MIIM_ID;
            mii.fType = MFT_STRING;
            mii.fState = 0;
            mii.wID = id;
            mii.hSubMenu = IntPtr.Zero;
            mii.hbmpChecked = IntPtr.Zero;
            mii.hbmpUnchecked = IntPtr.Zero;
            mii.dwItemData = IntPtr.Zero;
            mii.dwTypeData = menuName;
            mii.cch = 0;
            mii.hbmpItem = IntPtr.Zero;

            // Inserting by position at closePos puts the item in front of Close and shifts Close
            // down by one.
            var result = InsertMenuItem(this.systemMenuHandle, (uint)this.closePos, true, ref mii);

            if (result)
            {
                // Keeps closePos pointing at Close so the next item lands after this one. In the
                // 7-item example, Close moves to 7 and the next insert also goes to 7.
                // Dictionary.Add throws for an ID that is already registered, and that happens
                // after the item is already in the menu.
                this.closePos++;
                this.eventDictionary.Add(id, eventHandler);
            }

            return result;
        }

        /// <summary>
        ///セパレータ メニューを追加する
        /// </summary>
        /// <returns>追加に成功した場合は <c>true</c></returns>
        public bool AddSeparator()
        {
            MENUITEMINFO mii = new MENUITEMINFO();
            mii.cbSize = MENUITEMINFO.sizeOf;
            // Only the type is flagged as valid, so the separator carries no text or command ID
            // and gets no handler entry.
            mii.fMask = MIIM_FTYPE;
            mii.fType = MFT_SEPARATOR;
            mii.fState = 0;
            mii.wID = 0;
            mii.hSubMenu = IntPtr.Zero;
            mii.hbmpChecked = IntPtr.Zero;
            mii.hbmpUnchecked = IntPtr.Zero;
            mii.dwItemData = IntPtr.Zero;
            mii.dwTypeData = string.Empty;
            mii.cch = 0;
            mii.hbmpItem = IntPtr.Zero;

            var result = InsertMenuItem(this.systemMenuHandle, (uint)this.closePos, true, ref mii);

            if (result)
            {
                this.closePos++;
            }

            return result;
        }

        /// <summary>
        /// システム メニューを実施
        /// </summary>
        /// <param name="m">メッセージ</param>
        /// <returns>追加したメニューを処理した場合は <c>true</c></returns>
        public bool WindowMenuProc(ref Message m)
        {
            var wParam = (uint)m.WParam.ToInt32();

            // Only IDs registered through AddMenu are handled here. Close and every other built-in
            // command make this return false.
            if ((m.Msg == WM_SYSCOMMAND) && (this.eventDictionary.ContainsKey(wParam)))
            {
                this.eventDictionary[wParam](this.form, new EventArgs());

                return true;
            }

            return false;
        }
    }
}
