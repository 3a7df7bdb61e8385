/*
 * Registers device watching on the controller object and creates and frees the two COM control
 * objects. EntryDeviceStatus needs an open station, resolves each label to a device, joins the
 * devices into one list and hands it to m_pActUtlType. On success it keeps the table of labels,
 * devices and awaited values in m_stLabel. LocalCreateObject builds the controller object, hooks
 * CheckDeviceStatusEvent to its OnDeviceStatus and builds the label memory object, doing so only
 * once until LocalDeleteObject undoes it.
 */
using System;

namespace MELVIRIX.Component
{
    // @class DeviceStatusEventArgs
    // @brief 用途 : OnDeviceStatusイベントの引数
    public class DeviceStatusEventArgs : EventArgs
    {
        public string szDevice;         /// デバイス名称(監視ラベルのときはラベル名称)
        public int lData;               /// 変化したデバイスの値
        public int lReturnCode;         /// リターンコード
    }

    public partial class DotUtlType
    {
        #region 演算メソッド

        // @brief	デバイスの状態監視を登録する
        //
        // @param	pszLabelList: 監視するラベル配列(1点のラベル)
        //			iSize: 監視点数
        //			iMonitorCycle: 監視周期
        //			iDataArray: イベントを通知するデバイス値
        //
        // @details	ラベルをデバイスに置き換えて登録し、一致した値でOnDeviceStatusを発行する
        //
        // @return リターンコード
        public int EntryDeviceStatus(ref string[] pszLabelList, int iSize, int iMonitorCycle, ref int[] iDataArray)
        {
            int iRet;
            int i;
            string szDevice;
            string szDeviceList;
            LabelDeviceInfo[] stLabel;

            // Returns an error code before any work when the station is not open.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            stLabel = new LabelDeviceInfo[iSize];
            szDeviceList = "";
            // Both arrays need at least iSize entries; the first label that fails to resolve
            // returns its code at once, and nothing gathered so far is stored.
            for (i = 0; i < iSize; i++) {
                szDevice = "";
                iRet = localLabelToDeviceSingle(pszLabelList[i], ref szDevice);
                if (0 != iRet) {
                    return iRet;
                }

                stLabel[i] = new LabelDeviceInfo();
                stLabel[i].szLabel = pszLabelList[i];
                stLabel[i].szDevice = szDevice;
                stLabel[i].iValue = iDataArray[i];
                // Each device ends with a newline: devices A and B give "A\nB\n".
                szDeviceList = szDeviceList + szDevice + "\n";
            }

            // Every catch below rethrows a new exception of the same kind, or a plain Exception,
            // that carries the original's ToString text as its message.
            try {
                // The first value is passed by reference for the whole array; an empty iDataArray
                // makes this indexing throw, and the last catch rewraps that exception.
                iRet = m_pActUtlType.EntryDeviceStatus(szDeviceList, iSize, iMonitorCycle, ref iDataArray[0]);
            }
            catch (System.NullReferenceException ex) {
                // クラスのインスタンスを参照していない
                throw new System.NullReferenceException(ex.ToString());
            }
            catch (System.ArgumentNullException ex) {
                // メソッドまたはコンストラクタに渡されたオブジェクトが無効
                throw new System.ArgumentNullException(ex.ToString());
            }
            catch (System.OutOfMemoryException ex) {
                // メソッド/コンストラクタに渡されたオブジェクトに十分なメモリが無い
                iRet = unchecked((int)0xF0000006);
                throw new System.OutOfMemoryException(ex.ToString());
            }
            catch (System.Exception ex) {
                throw new System.Exception(ex.ToString());
            }

            // The labels are kept only once the controller object took the registration.
            if (0 == iRet) {
                m_stLabel = stLabel;
                m_bEventStatus = true;
            }

            return iRet;
        }

        #endregion

        #region 使用クラス独自内部関数（COM障害置き換え）

        // @brief   ActUtlType制御コンポーネントとラベル制御コンポーネントを生成する
        //          生成済みのときには処理しない(OpenとConnectで共有する)
        //
        // @param   なし
        //
        // @return  リターンコード
        protected int LocalCreateObject()
        {
            if (true == m_bCreateObjectFlg) {
                return 0;
            }

            try {
                m_pActUtlType = new ActUtlTypeLib.ActUtlTypeClass();
                // Subscribed before the label object is built; if that build runs out of memory,
                // LocalDeleteObject unsubscribes and drops the controller object.
                m_pActUtlType.OnDeviceStatus += CheckDeviceStatusEvent;
                m_pMXLabelInfo = new MXLabelMemLib.MXLabelMemControlClass();
            }
            catch (System.OutOfMemoryException) {
                // メソッド/コンストラクタに渡されたオブジェクトに十分なメモリが無い
                LocalDeleteObject();
                return unchecked((int)0xF0000006);
            }

            // Set only after both objects exist, so a failed attempt is tried again by the next
            // call.
            m_bCreateObjectFlg = true;

            return 0;
        }

        // @brief   生成したコンポーネントを解放する
        //
        // @param   なし
        protected void LocalDeleteObject()
        {
            if (null != m_pActUtlType) {
                m_pActUtlType.OnDeviceStatus -= CheckDeviceStatusEvent;
                m_pActUtlType = null;
            }
            if (null != m_pMXLabelInfo) {
                // ReleaseComObject drops the wrapper's COM reference at once rather than at
                // garbage collection.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_pMXLabelInfo);
                m_pMXLabelInfo = null;
            }

            // Cleared so the next LocalCreateObject builds fresh objects.
            m_bCreateObjectFlg = false;
        }

        #endregion
    }
}
