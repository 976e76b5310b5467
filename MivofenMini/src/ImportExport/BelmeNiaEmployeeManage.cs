/*
 * Converts between TccapBopMncEmployee objects and the row table kept by the EmployeeManage base
 * class. Initialize builds lineList with one object[] per employee and one cell per entry of
 * items, read by reflection through each item's PropertyName. GetEmployeeList does the reverse: it
 * builds an employee for each stored line from indexDictionary and writes values back by
 * reflection. The national identification number check is overridden so a blank value passes and
 * any other value must pass a check digit test.
 */
using System;
using System.Collections.Generic;
using System.Linq;

#region ユーザ独自参照
using Mivofen.Common.ImportExport;
using RenratiaClient.Bop.MnCollection.Data;
using Mivofen.Common.Utility;
using Mivofen.Mini.Utility;
#endregion
              
namespace Mivofen.Mini.ImportExport
{
    /// <summary>
    /// 収集対象者情報の入出力管理クラス
    /// </summary>
    internal class BelmeNiaEmployeeManage : EmployeeManage
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BelmeNiaEmployeeManage()
            : base(false)
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="employees">収集対象者情報一覧</param>
        public void Initialize(TccapBopMncEmployee[] employees)
        {
            // lineList is replaced, so each call discards the rows of any earlier call.
            this.lineList = new List<object[]>();

            foreach (var employee in employees)
            {
                // A row has one cell per item in items order, so a cell's index equals its item's
                // index. Cells that are skipped stay null.
                object[] line = new object[this.items.Count];

                foreach (var data in this.items.Select((value, index) => new { value = value, index = index }))
                {
                    try
                    {
                        //配偶者の情報が設定されていない場合は次の項目へ
                        if (data.value.PropertyName.IndexOf("Spouse.") == 0 && !employee.EntrySpouse)
                        {
                            // The prefix tests match only at the start of the path. For example,
                            // "Spouse.Name" is skipped when EntrySpouse is false, so that cell
                            // stays null instead of being read through the spouse object.
                            continue;
                        }

                        //扶養家族の情報が設定されていない場合は次の項目へ
                        if (data.value.PropertyName.IndexOf("Dependents.") == 0 && !employee.EntryDependents)
                        {
                            continue;
                        }

                        // The property path is resolved on the employee by reflection. Any
                        // exception escapes Initialize and leaves lineList holding only the rows
                        // already added.
                        line[data.index] = ReflectionUtility.GetValue(employee, data.value.PropertyName);
                    }
                    catch
                    {
                        throw;
                    }
                }

                this.lineList.Add(line);
            }
        }

        /// <summary>
        /// 収集対象者情報一覧の取得
        /// </summary>
        /// <returns>収集対象者情報一覧</returns>
        public List<TccapBopMncEmployee> GetEmployeeList()
        {
            List<TccapBopMncEmployee> employees = new List<TccapBopMncEmployee>();
            foreach (var line in this.lineList)
            {
                TccapBopMncEmployee employee = new TccapBopMncEmployee();
                employee.Self = new TccapBopMncEmployeeSelf();
                employee.Spouse = new TccapBopMncEmployeeSpouse();
                employee.Dependents = new List<TccapBopMncEmployeeDependent>();

                //扶養家族の最大値分の扶養家族情報を最初に作成
                for (int idx = 0; idx < 20; idx++)
                {
                    // Every new employee gets all 20 dependent objects, whether or not the line's
                    // columns fill them. All 20 are kept when EntryDependents is true.
                    employee.Dependents.Add(new TccapBopMncEmployeeDependent());
                }

                // Key is the cell position in the stored line and Value is the index into items,
                // so the line's columns can be in any order.
                foreach (var column in this.indexDictionary)
                {
                    //項目配列から項目を取り出す
                    var item = this.items[column.Value];

                    // Each mapped cell must be non-null because ToString is called on it.
                    // base.GetValue then turns that text into the value for the item.
                    var value = base.GetValue(item, line[column.Key].ToString());

                    ReflectionUtility.SetValue(employee, item.PropertyName, value);
                }

                //配偶者の情報が設定されていない場合はnullを設定しておく
                if (!employee.EntrySpouse)
                {
                    // The entry flags are read only after every column is written, so they come
                    // from the line's own data. Any spouse or dependent values written above are
                    // dropped when a flag is false.
                    employee.Spouse = null;
                }

                //扶養家族の情報が設定されていない場合はnullを設定しておく
                if (!employee.EntryDependents)
                {
                    employee.Dependents = null;
                }

                employees.Add(employee);
            }

            return employees;
        }

        /// <summary>
        /// 出力ファイルのマイナンバーチェック
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>チェック結果</returns>
        public override bool NationalIdentificationNumberOtherCheck(Item item, String value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return true;
            }

            try
            {
                // A blank value was already accepted above. If the check digit test throws, the
                // value counts as invalid.
                return MiniUtility.IsValidCheckDigitOfNationalIdentificationNumber(value);
            }
            catch
            {
                return false;
            }
        }
    }
}
