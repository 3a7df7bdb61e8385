/*
 * Wraps a PLC communication object (m_pActUtlType) and a label-lookup object (m_pMXLabelInfo) as a
 * designer component whose data methods take label names instead of device names. Open/Close and
 * Connect/Disconnect share the one communication object, track its state in m_bOpenFlg and
 * m_bConnectFlg, and every data method returns a fixed error code unless Open has succeeded first.
 * Each label-based call runs a localLabelToDevice* routine, which checks the label update time,
 * fills or reuses the m_dicLabelChangeBuff cache, splits the stored device string on ';' and
 * passes the resulting device text to the communication object. Integer return codes from the
 * library pass through unchanged, while exceptions are rethrown as new exceptions carrying the
 * original text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace MELVIRIX.Component
{
    // @class DotUtlType
    // @brief 用途 : MXComponentのActUtlTypeを簡易に操作出来るComponentクラス
    [ToolboxBitmap(typeof(DotUtlType))]
    public partial class DotUtlType : System.ComponentModel.Component
    {

        // @brief メンバ

        private System.ComponentModel.Container components = null;       /// 解放に使用されるサイト制御用オブジェクトへの参照

        /// <summary>
        /// Communication object used by every data method. Open and Connect call LocalCreateObject
        /// before setting its properties, and Close, Connect's failure paths and Disconnect call
        /// LocalDeleteObject, each guarded by the other state's flag so the object survives while
        /// the other state still needs it.
        /// </summary>
        protected ActUtlTypeLib.ActUtlTypeClass m_pActUtlType;           /// ActUtlType制御コンポーネントへの参照
        /// <summary>
        /// Label-lookup object queried by the conversion routines for element counts,
        /// label-to-device strings and the label update time; every query passes
        /// m_lActLogicalStationNumber as the station.
        /// </summary>
        protected MXLabelMemLib.MXLabelMemControlClass m_pMXLabelInfo;   /// ラベル制御コンポーネントへの参照

        /// <summary>
        /// Copied into the communication object only inside Open and Connect, so a change after
        /// that does not affect the running session; label lookups, however, read this field
        /// directly on every call.
        /// </summary>
        private int m_lActLogicalStationNumber;                          /// 論理局番号
        /// <summary>
        /// Copied into the communication object just before the library Open or Connect call and
        /// nowhere else.
        /// </summary>
        private string m_szActPassword;                                  /// CPUリモートパスワード


        //イベント駆動用
        private DeviceStatusEventHandler m_evDeviceStatus;

        /// <summary>
        /// Gates CheckDeviceStatusEvent: while false no event is raised at all. FreeDeviceStatus
        /// resets it to false together with m_stLabel after a successful library call.
        /// </summary>
        protected bool m_bEventStatus;              /// イベントステータスチェック用

        /// <summary>
        /// Set when Open returns 0 or the already-open code; every data method and Close test it
        /// first, Connect keeps the communication object on failure while it is set, and Disconnect
        /// refuses to run while it is set.
        /// </summary>
        protected bool m_bOpenFlg;                  /// オープン状態フラグ
        /// <summary>
        /// Set only by a successful Connect; Close keeps the communication object alive while it is
        /// set, and Disconnect requires it.
        /// </summary>
        protected bool m_bConnectFlg;                /// 接続状態フラグ
        protected bool m_bCreateObjectFlg;      /// オブジェクト生成フラグ

        /// <summary>
        /// Separator array for every String.Split in the conversions; the static constructor fills
        /// it with the single entry ";", and its first element also joins label names in
        /// localLabelToDeviceRandom.
        /// </summary>
        protected static string[] m_strSepString;

        /// <summary>
        /// Label/device/value entries that CheckDeviceStatusEvent scans to turn a changed device
        /// back into a label name; FreeDeviceStatus sets it to null.
        /// </summary>
        protected LabelDeviceInfo[] m_stLabel;

        /// <summary>
        /// Cache from the caller's exact label string to its lookup result, so a repeated label
        /// skips both label-lookup calls. The key does not include the station, and the cache is
        /// emptied by Open, Close and whenever LocalCheckLabelUpdate sees a new update time;
        /// readonly only fixes the reference, the contents change.
        /// </summary>
        protected readonly Dictionary<string, st_LabelChangeResult> m_dicLabelChangeBuff;   /// ラベルー＞デバイス変換バッファ

        /// <summary>
        /// Last update time read from the label-lookup object; Open and Close reset it to 0 along
        /// with the cache, and every conversion compares the fresh time against it.
        /// </summary>
        protected long m_lLabelUpdateTime;                          /// ラベル更新時間

        /// <summary>
        /// Values matched against the error detail returned by the label-lookup calls to choose
        /// which return code a failed conversion reports; LABELERR_OPENDOUBLECHK is tested only in
        /// LocalCheckLabelUpdate.
        /// </summary>
        private const int LABELERR_OPENDOUBLECHK = 4;               /// ラベルエラー：二重オープン
        private const int LABELERR_COMTYPE = 10;                    /// ラベルエラー：通信種別
        private const int LABELERR_CPUTYPE = 12;                    /// ラベルエラー：CPU種別

        /// <summary>
        /// Data types that localLabelToDeviceSingle lets through for a one-element label; any other
        /// iDataType value makes that conversion fail.
        /// </summary>
        private const int LABELDATATYPE_WORD = 10;                  /// ラベルデータ型：ワード
        private const int LABELDATATYPE_DWORD = 20;                 /// ラベルデータ型：ダブルワード
        private const int LABELDATATYPE_FLOAT = 40;                 /// ラベルデータ型：実数

        /// <summary>
        /// Entry for the device-change lookup: CheckDeviceStatusEvent reports szLabel when both
        /// szDevice and iValue equal the notified device and value.
        /// </summary>
        protected class LabelDeviceInfo {
            public string szLabel;
            public string szDevice;
            public int iValue;
            public int iFlg;

            /// <summary>
            /// Strings start empty rather than null, so the == comparisons in
            /// CheckDeviceStatusEvent compare text on a fresh entry.
            /// </summary>
            public LabelDeviceInfo() {
                szLabel = "";
                szDevice = "";
                iValue = 0;
                iFlg = 0;
            }
        }

        /// <summary>
        /// One cache entry in m_dicLabelChangeBuff. szDeviceName keeps the whole ';'-separated
        /// device list as returned by the lookup, iInfoCount the element count, and
        /// iLabelType/iDataType are kept so a cache hit can be tested again by whichever conversion
        /// reads it.
        /// </summary>
        protected class st_LabelChangeResult {
            public string szDeviceName;     /// デバイス名
            public string szLabelName;      /// ラベル名
            public int iLabelType;          /// ラベル種別
            public int iInfoCount;          /// ラベル要素数
            public int iDataType;           /// データ型
        }

        /// <summary>
        /// Designer constructor: adding the component to the container makes the container dispose
        /// it. The flags are not set here, but bool fields already start false, so the initial
        /// state matches the parameterless constructor.
        /// </summary>
        public DotUtlType(System.ComponentModel.IContainer container)
        {
            ///
            /// Windows.Form コンポーネント デザイナ サポートに必要です。
            ///

            m_dicLabelChangeBuff = new Dictionary<string,st_LabelChangeResult>();

            try{
                // If Add or InitializeComponent throws, the catch below releases the base
                // component and rethrows, so no half-built instance escapes to a caller that would
                // have to dispose it.
                container.Add(this);

                InitializeComponent();
            }catch{
                // base.Dispose runs before the rethrow because the caller never receives the
                // instance and could not dispose it later.
                base.Dispose(true);
                throw;
            }
            return;
        }

        /// <summary>
        /// Used when no container owns the component; the caller is then responsible for disposing
        /// it.
        /// </summary>
        public DotUtlType()
        {
            ///
            /// Windows.Form コンポーネント デザイナ サポートに必要です。
            ///

            m_dicLabelChangeBuff = new Dictionary<string, st_LabelChangeResult>();

            try{
                InitializeComponent();
                // Starts closed, disconnected and with event monitoring off; Open or Connect must
                // run before any data method succeeds.
                m_bEventStatus = false;
                m_bOpenFlg = false;
                m_bConnectFlg = false;
                m_bCreateObjectFlg = false;
            }catch{
                base.Dispose(true);
                throw;
            }
            return;
        }

        /// <summary>
        /// Disposes the container that InitializeComponent created; called from Dispose(true) only.
        /// </summary>
        private void ReleaseComponents()
        {
            if (components != null) {
                components.Dispose();
            }
        }

        #region 部品デザイナで生成されたコード 

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
        #endregion



        #region 通信設定プロパティー

        // @brief 論理局番号プロパティー
        public int ActLogicalStationNumber
        {
            get
            {
                return m_lActLogicalStationNumber;
            }
            set
            {
                // No range check. The cache is keyed by label only, so after a change a label
                // cached under the previous station keeps its old device until Open, Close or a
                // new label update time clears the cache.
                m_lActLogicalStationNumber = value;
            }
        }

        // @brief CPUリモートパスワードプロパティー
        public string ActPassword
        {
            get
            {
                return m_szActPassword;
            }
            set
            {
                // Stored only; the communication object sees it at the next Open or Connect.
                m_szActPassword = value;
            }
        }

        #endregion


        #region 演算メソッド

        // @brief  通信路を開く
        //         オープン状態が開いていないとき、MXコンポーネントの通信路を開く。
        //         オープン状態が開いているときには処理せず、エラーを返す。
        //
        // @param  なし                                                            
        //                                                                        
        // @return リターンコード                                                       
        public int Open()
        {
            const bool BOOLEAN_TRUE = true;

            int iRet;

            // A second Open while open is refused without touching the communication object; Close
            // must run first.
            if (BOOLEAN_TRUE == m_bOpenFlg) {
                return unchecked((int)0xF0000003);
            }

            // A nonzero result from LocalCreateObject is returned as is, before any property is
            // copied or the flag is changed.
            iRet = LocalCreateObject();
            if (0 != iRet) {
                return iRet;
            }

            // Settings are copied at this point, so ActLogicalStationNumber and ActPassword must
            // be set before calling Open.
            m_pActUtlType.ActLogicalStationNumber = m_lActLogicalStationNumber;
            m_pActUtlType.ActPassword = m_szActPassword;
            // Every catch rethrows a new exception of the same type, or plain Exception for any
            // other type, with the original ToString() as message; the stack trace survives only
            // as text, no inner exception is kept, and m_bOpenFlg stays unchanged.
            try {
                iRet = m_pActUtlType.Open();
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

            // A library result equal to the code the guard above returns for a second Open is
            // treated like success, so the flag is set for 0 and for that code; any other value
            // leaves the component closed.
            if ((0 == iRet)||(unchecked((int)0xF0000003) == iRet)) {
                m_bOpenFlg = BOOLEAN_TRUE;
            }

            // Runs even when Open failed, so the next conversion reloads every label; the time of
            // 0 makes LocalCheckLabelUpdate store the fresh time on its first call.
            m_lLabelUpdateTime = 0;
            m_dicLabelChangeBuff.Clear();


            return iRet;
        }


        // @brief  通信路を閉じる
        //         オープン状態が開いているとき、MXコンポーネントの通信路を閉じる。
        //         オープン状態が開いていないときには処理せず、エラーを返す。
        //
        // @param  なし                                                            
        //                                                                        
        // @return リターンコード
        public int Close()
        {
            int iRet;

            // Close on a component that is not open returns this code without touching the
            // communication object.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            try {
                // Event monitoring is released first while the path is still open; its return
                // value is discarded, but an exception from it lands in the same catches as Close
                // itself.
                FreeDeviceStatus();

                iRet = m_pActUtlType.Close();
            }
            catch (System.NullReferenceException ex) {
                // クラスのインスタンスを参照していない
                LocalDeleteObject();
                // Every exception path deletes the communication object and clears the open flag
                // before rethrowing, so a failed Close still leaves the component closed.
                m_bOpenFlg = false;
                throw new System.NullReferenceException(ex.ToString());
            }
            catch (System.ArgumentNullException ex) {
                // メソッドまたはコンストラクタに渡されたオブジェクトが無効
                LocalDeleteObject();
                m_bOpenFlg = false;
                throw new System.ArgumentNullException(ex.ToString());
            }
            catch (System.OutOfMemoryException ex) {
                // メソッド/コンストラクタに渡されたオブジェクトに十分なメモリが無い
                LocalDeleteObject();
                m_bOpenFlg = false;
                iRet = unchecked((int)0xF0000006);
                throw new System.OutOfMemoryException(ex.ToString());
            }
            catch (System.Exception ex) {
                LocalDeleteObject();
                m_bOpenFlg = false;
                throw new System.Exception(ex.ToString());
            }

            // Only a zero result closes; any other result leaves the flag set so Close can be
            // retried.
            if (0 == iRet) {
                // While connected the communication object is kept for Disconnect, which refuses
                // to run while open, so the working order is Close before Disconnect.
                if (false == m_bConnectFlg) {
                    LocalDeleteObject();
                }
                m_bOpenFlg = false;
            }

            // The cache is emptied whatever Close returned.
            m_lLabelUpdateTime = 0;
            m_dicLabelChangeBuff.Clear();


            return iRet;
        }


        // @brief  接続状態を開く
        //         接続状態が開いていないとき、接続状態を開く。
        //         接続状態が開いているときには処理せず、エラーを返す。
        //
        // @param  なし                                                            
        //                                                                        
        // @return リターンコード
        public int Connect()
        {

            const bool BOOLEAN_TRUE = true;

            int iRet;

            // A second Connect while connected is refused before any object is created.
            if (BOOLEAN_TRUE == m_bConnectFlg) {
                return unchecked((int)0xF1000013);
            }

            // As in Open, a nonzero creation result is returned unchanged.
            iRet = LocalCreateObject();
            if (0 != iRet) {
                return iRet;
            }

            // Settings are copied here, so they must be set before Connect.
            m_pActUtlType.ActLogicalStationNumber = m_lActLogicalStationNumber;
            m_pActUtlType.ActPassword = m_szActPassword;
            try {
                iRet = m_pActUtlType.Connect();
            }
            catch (System.NullReferenceException ex) {
                // クラスのインスタンスを参照していない
                LocalDeleteObject();
                // This catch deletes the communication object whatever m_bOpenFlg holds, while the
                // catches below delete it only when Open does not hold it.
                throw new System.NullReferenceException(ex.ToString());
            }
            catch (System.ArgumentNullException ex) {
                // メソッドまたはコンストラクタに渡されたオブジェクトが無効
                if (false == m_bOpenFlg) {
                    LocalDeleteObject();
                }
                throw new System.ArgumentNullException(ex.ToString());
            }
            catch (System.OutOfMemoryException ex) {
                // メソッド/コンストラクタに渡されたオブジェクトに十分なメモリが無い
                if (false == m_bOpenFlg) {
                    LocalDeleteObject();
                }
                iRet = unchecked((int)0xF0000006);
                throw new System.OutOfMemoryException(ex.ToString());
            }
            catch (System.Exception ex) {
                if (false == m_bOpenFlg) {
                    LocalDeleteObject();
                }
                throw new System.Exception(ex.ToString());
            }

            // A nonzero result leaves the component disconnected and, unless open, without a
            // communication object; zero sets the connect flag so Disconnect can run later.
            if (0 != iRet) {
                if (false == m_bOpenFlg) {
                    LocalDeleteObject();
                }
                m_bConnectFlg = false;
            }
            else {
                m_bConnectFlg = true;
            }

            return iRet;
        }



        // @brief  接続状態を閉じる
        //         接続状態が開いているとき、接続状態を閉じる。
        //         接続状態が開いていないときには処理せず、エラーを返す。
        //
        // @param  なし                                                            
        //                                                                        
        // @return リターンコード
        public int Disconnect()
        {
            const bool BOOLEAN_TRUE = true;

            int iRet;

            // Disconnect without a prior successful Connect returns this code.
            if (false == m_bConnectFlg) {
                return unchecked((int)0xF100001D);
            }

            // Refused while open: Close has to run first, and that order lets the success path
            // below delete the object without checking m_bOpenFlg.
            if (BOOLEAN_TRUE == m_bOpenFlg) {
                return unchecked((int)0xF1000019);
            }

            try {
                iRet = m_pActUtlType.Disconnect();
            }
            catch (System.NullReferenceException ex) {
                // クラスのインスタンスを参照していない
                LocalDeleteObject();
                // Every exception path deletes the communication object and clears the connect
                // flag, so a failed Disconnect still leaves the component disconnected.
                m_bConnectFlg = false;
                throw new System.NullReferenceException(ex.ToString());
            }
            catch (System.ArgumentNullException ex) {
                // メソッドまたはコンストラクタに渡されたオブジェクトが無効
                LocalDeleteObject();
                m_bConnectFlg = false;
                throw new System.ArgumentNullException(ex.ToString());
            }
            catch (System.OutOfMemoryException ex) {
                // メソッド/コンストラクタに渡されたオブジェクトに十分なメモリが無い
                LocalDeleteObject();
                m_bConnectFlg = false;
                iRet = unchecked((int)0xF0000006);
                throw new System.OutOfMemoryException(ex.ToString());
            }
            catch (System.Exception ex) {
                LocalDeleteObject();
                m_bConnectFlg = false;
                throw new System.Exception(ex.ToString());
            }

            // On success the object is deleted unconditionally because the guard above already
            // ensured m_bOpenFlg is false; a nonzero result keeps the flag set for a retry.
            if (0 == iRet) {
                LocalDeleteObject();
                m_bConnectFlg = false;
            }

            return iRet;
        }



        // @brief  CPUの機種を取得する
        //
        // @param  strCpuType CPU型名格納領域               
        // @param  iCpuType CPUタイプ識別子格納領域          
        //
        // @details CPUの機種を取得する                                           
        //                                                                        
        // @return リターンコード
        public int GetCpuType(ref string strCpuType, ref int iCpuType)
        {
            int iRet;

            // Like every data method, this returns the not-open code before touching the
            // communication object.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            try {
                // The ref parameters are passed as out, so whatever the caller stored in them is
                // overwritten; if the call throws they keep their old values.
                iRet = m_pActUtlType.GetCpuType(out strCpuType, out iCpuType);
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

            return iRet;
        }

        // @brief  デバイス制御
        //
        // @param  szLabel  ラベル名 
        // @param  piData 格納域                
        //
        // @details 1点デバイス制御「デバイスの読み出し」                        
        //                                                                        
        // @return リターンコード
        public int GetDevice(ref string szLabel, ref int piData)
        {
            int iRet;
            string szDevice;

            iRet = 0;
            szDevice = "";

            // The not-open check runs before the label conversion, so no label lookup happens
            // while closed.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDevice(szLabel, ref szDevice);
            // Conversion failures such as label not found, wrong label type or no device return
            // their code before any communication. localLabelToDevice only accepts labels whose
            // type low byte is 0.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Only the first device of the label's ';'-separated list is used: a stored device
                // string "D100;D101" reads D100 alone. piData is overwritten through out.
                iRet = m_pActUtlType.GetDevice(szDevice, out piData);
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

            return iRet;
        }

        // @brief  デバイス制御
        //
        // @param  szLabel  ラベル名 
        // @param  iData 書き込みデータ                
        //
        // @details 1点デバイス制御「デバイスへのデータ書き込み」                  
        //                                                                        
        // @return リターンコード
        public int SetDevice(ref string szLabel, int iData)
        {
            int iRet;
            string szDevice;

            iRet = 0;
            szDevice = "";

            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDevice(szLabel, ref szDevice);
            // Same one-to-one conversion as GetDevice; a label that fails it writes nothing.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Writes iData to the first device of the label only; further devices named by the
                // label are left untouched.
                iRet = m_pActUtlType.SetDevice(szDevice, iData);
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


            return iRet;
        }

        // @brief	一括でデバイスの読み出しを行う
        //
        // @param	szLabel ラベル名
        //			iSize：	読み出し点数
        //			iDataArray: 格納域
        //
        // @details	1点デバイス制御「デバイスの連続読み出し」
        // 
        // @return リターンコード
        public int ReadDeviceBlock(ref string szLabel, int iSize, ref int[] iDataArray)
        {
            int iRet;
            string szDevice;
            int iLabelSize;

            iRet = 0;
            iLabelSize = 0;
            szDevice = "";

            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDeviceBlock(szLabel, ref szDevice, ref iLabelSize);
            // Block conversion accepts only labels whose type low byte is exactly 1, e.g. a type
            // of 0x101 passes while 0x100 fails, and yields the first device plus the element
            // count.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // iSize alone, not the element count from the conversion, sets how many points are
                // read. Passing iDataArray[0] hands over the array's start, so the array must be
                // non-null and non-empty and needs room for iSize values; a null array raises
                // NullReferenceException and an empty one IndexOutOfRangeException, both rewrapped
                // by the catches.
                iRet = m_pActUtlType.ReadDeviceBlock(szDevice, iSize, out iDataArray[0]);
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


            return iRet;
        }

        // @brief	一括でデバイスの書き込みを行います。
        //
        // @param	szLabel ラベル名
        //			iSize: 書き込み点数
        //			iData：	格納域
        //
        // @details	1点デバイス制御「デバイスの連続書き込み」
        // 
        // @return リターンコード
        public int WriteDeviceBlock(ref string szLabel, int iSize, int[] iDataArray)
        {
            int iRet;
            string szDevice;
            int iLabelSize;

            iRet = 0;
            szDevice = "";
            iLabelSize = 0;

            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/

            iRet = localLabelToDeviceBlock(szLabel, ref szDevice, ref iLabelSize);
            // A label failing the block conversion returns its code and nothing is written.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Writes iSize values starting at the label's first device; iDataArray[0] must
                // exist, so a null or empty array ends in a rethrown exception instead of a return
                // code.
                iRet = m_pActUtlType.WriteDeviceBlock(szDevice, iSize, ref iDataArray[0]);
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


            return iRet;
        }


        // @brief	ランダムに複数点のデバイス読み出しを行います。(32bit単位)
        //
        // @param	pszLabelList : ラベル配列
        //			iSize: 読み出し回数
        //			iDataArray: 格納域
        //
        // @details	1点デバイス制御「デバイスのランダム読み出し」
        // 
        // @return リターンコード
        public int ReadDeviceRandom(ref string[] pszLabelList, int iSize, ref int[] iDataArray)
        {
            int iRet;
            string szDevice;
            string[] pszLabelName;
            int iCount;

            iRet = 0;
            iCount = 0;
            szDevice = "";
            pszLabelName = null;

            // Checked before the conversion so a closed component performs no label lookups.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDeviceRandom(pszLabelList, ref pszLabelName, ref szDevice, ref iCount);
            // The conversion appends each label's devices to szDevice, which therefore starts
            // empty here; only szDevice goes on to the library, while pszLabelName and iCount stay
            // local.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // iSize is passed straight through and not compared with the device count the
                // conversion built (three for labels of 2 and 1 elements); iDataArray[0] must
                // exist.
                iRet = m_pActUtlType.ReadDeviceRandom(szDevice, iSize, out iDataArray[0]);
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


            return iRet;
        }

        // @brief   ランダムに複数点のデバイス読み出しを行います(32bit単位)
        //
        // @param	szLabel : ラベル
        //			iSize: 読み出し回数
        //			iDataArray: 格納域
        //
        // @details	1点デバイス制御「デバイスのランダム読み出し」
        // 
        // @return リターンコード
        public int ReadDeviceRandom(ref string szLabel, int iSize, ref int[] iDataArray)
        {
            int iRet;
            // The single label is wrapped in a one-element array so it shares the multi-label
            // conversion, which expands every device of the label, unlike GetDevice that keeps
            // only the first.
            string[] pszLabelList; pszLabelList = new string[1];
            string szDevice;
            string[] pszLabelName;
            int iCount;

            iRet = 0;
            iCount = 0;
            szDevice = "";
            pszLabelName = null;


            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            pszLabelList[0] = szLabel;
            iRet = localLabelToDeviceRandom(pszLabelList, ref pszLabelName, ref szDevice, ref iCount);
            // Any conversion failure for the one label returns before communicating.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // For a label with devices "D0;D1" the device text passed is "D0\nD1\n", so iSize
                // 2 fits both.
                iRet = m_pActUtlType.ReadDeviceRandom(szDevice, iSize, out iDataArray[0]);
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

            return iRet;
        }


        // @brief	ランダムに複数点のデバイスの書き込みを行います(32bit単位)
        //
        // @param　pszLabelList: 書き込むデバイスとデバイス数
        //			iSize: 書き込み回数
        //			iDataArray：	格納域
        //
        // @details	1点デバイス制御「デバイスのランダム書き込み」
        // 
        // @return リターンコード
        public int WriteDeviceRandom(ref string[] pszLabelList, int iSize, ref int[] iDataArray)
        {
            int iRet;
            string szDevice;
            int iCount;
            string[] pszLabelName;

            iRet = 0;
            iCount = 0;
            szDevice = "";
            pszLabelName = null;

            // Not-open check before any label lookup.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDeviceRandom(pszLabelList, ref pszLabelName, ref szDevice, ref iCount);
            // Failure of any label in the list aborts the whole write; labels converted before it
            // remain cached.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Writes iSize values from iDataArray to the '\n'-joined device list; the array's
                // first element must exist.
                iRet = m_pActUtlType.WriteDeviceRandom(szDevice, iSize, ref iDataArray[0]);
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


            return iRet;
        }

        // @brief   ランダムに複数点のデバイスの書き込みを行います(32bit単位)
        //
        // @param　szLabel: 書き込むデバイス
        //			iSize: 書き込み回数
        //			iDataArray：	格納域
        //
        // @details	1点デバイス制御「デバイスのランダム書き込み」
        // 
        // @return リターンコード
        public int WriteDeviceRandom(ref string szLabel, int iSize, ref int[] iDataArray)
        {
            int iRet;
            // Same single-label wrapping as the ReadDeviceRandom overload, so every device of the
            // label is written.
            string[] pszLabelList; pszLabelList = new string[1];
            string szDevice;
            int iCount;
            string[] pszLabelName;

            iRet = 0;
            iCount = 0;
            szDevice = "";
            pszLabelName = null;

            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            pszLabelList[0] = szLabel;
            iRet = localLabelToDeviceRandom(pszLabelList, ref pszLabelName, ref szDevice, ref iCount);
            // A failing conversion returns before anything is written.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Writes iSize values to the label's expanded device list; no check ties iSize to
                // that list's length.
                iRet = m_pActUtlType.WriteDeviceRandom(szDevice, iSize, ref iDataArray[0]);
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

            return iRet;
        }

        // @brief	デバイス制御(16Bit符号付き16進数単位)
        //
        // @param	szLabel ラベル
        //			psData: 格納域
        //	        
        // @details	1点デバイス制御「デバイスの読み出し」
        // 
        // @return リターンコード
        public int GetDevice2(ref string szLabel, ref short psData)
        {
            int iRet;
            string szDevice;

            iRet = 0;
            szDevice = "";

            // 16-bit variant of GetDevice: same not-open check and same one-to-one conversion.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDevice(szLabel, ref szDevice);
            // Only labels whose type low byte is 0 pass; others return a conversion error code.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Reads the first device of the label as a short; psData is overwritten through
                // out.
                iRet = m_pActUtlType.GetDevice2(szDevice, out psData);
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

            return iRet;
        }

        // @brief	デバイス制御(16Bit符号付き16進数単位)
        //
        // @param	szLabel ラベル
        //			sData: 書き込みデータ
        //	        
        // @details	1点デバイス制御「デバイスの書き込み」
        // 
        // @return リターンコード
        public int SetDevice2(ref string szLabel, short sData)
        {
            int iRet;
            string szDevice;

            iRet = 0;
            szDevice = "";

            // 16-bit variant of SetDevice with the same guard order.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDevice(szLabel, ref szDevice);
            // A label failing the conversion writes nothing.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Writes sData to the label's first device only.
                iRet = m_pActUtlType.SetDevice2(szDevice, sData);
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

            return iRet;
        }

        // @brief	一括でデバイスの読み出しを行います(16Bit単位)
        //
        // @param	szLabel ラベル名
        //			iSize: 読み出し点数
        //			iDataArray格納域
        //	        
        // @details	1点デバイス制御「デバイスの連続読み出し」
        // 
        // @return リターンコード
        public int ReadDeviceBlock2(ref string szLabel, int iSize, ref short[] iDataArray)
        {
            int iRet;
            string szDevice;
            int iLabelSize;

            iRet = 0;
            iLabelSize = 0;
            szDevice = "";

            // 16-bit variant of ReadDeviceBlock with the same guard order.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDeviceBlock(szLabel, ref szDevice, ref iLabelSize);
            // Block conversion: type low byte must be 1.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // iSize sets the number of short values read into iDataArray, which must be
                // non-null, non-empty and large enough.
                iRet = m_pActUtlType.ReadDeviceBlock2(szDevice, iSize, out iDataArray[0]);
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

            return iRet;
        }

        // @brief	一括でデバイスの書き込みを行います(16Bit単位)
        //
        // @param	szLabel ラベル名
        //			iSize:　書き込み点数
        //			iDataArray：	格納域
        //	        
        // @details	1点デバイス制御「デバイスの連続書き込み」
        // 
        // @return リターンコード
        public int WriteDeviceBlock2(ref string szLabel, int iSize, short[] iDataArray)
        {
            int iRet;
            string szDevice;
            int iLabelSize;

            iRet = 0;
            iLabelSize = 0;
            szDevice = "";

            // 16-bit variant of WriteDeviceBlock.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDeviceBlock(szLabel, ref szDevice, ref iLabelSize);
            // Failure of the block conversion returns before communicating.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Writes iSize short values starting at the label's first device; iDataArray[0]
                // must exist.
                iRet = m_pActUtlType.WriteDeviceBlock2(szDevice, iSize, ref iDataArray[0]);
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
            return iRet;
        }

        // @brief   ランダムに複数点のデバイス読み出しを行います(16bit(2byte)単位)
        //
        // @param   pszLabelList: ラベル配列
        //			iSize: 読み出し回数
        //			iDataArray: 格納域
        //
        // @details	1点デバイス制御「デバイスのランダム読み出し」
        // 
        // @return リターンコード
        public int ReadDeviceRandom2(ref string[] pszLabelList, int iSize, ref short[] iDataArray)
        {
            int iRet;
            string szDevice;
            string[] pszLabelName;
            int iCount;

            iRet = 0;
            iCount = 0;
            szDevice = "";
            pszLabelName = null;

            // 16-bit variant of the multi-label random read.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDeviceRandom(pszLabelList, ref pszLabelName, ref szDevice, ref iCount);
            // Any label failing conversion aborts the read.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Reads shorts for the '\n'-joined device list; iSize is passed through unchanged.
                iRet = m_pActUtlType.ReadDeviceRandom2(szDevice, iSize, out iDataArray[0]);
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


            return iRet;
        }

        // @brief   ランダムに複数点のデバイス読み出しを行います(16bit(2byte)単位)
        //
        // @param   szLabel: ラベル
        //			iSize: 読み出し回数
        //			iDataArray: 格納域
        //
        // @details	1点デバイス制御「デバイスのランダム読み出し」
        // 
        // @return リターンコード
        public int ReadDeviceRandom2(ref string szLabel, int iSize, ref short[] iDataArray)
        {
            int iRet;
            // Wraps the single label so every device it names is included in the random read.
            string[] pszLabelList; pszLabelList = new string[1];
            string szDevice;
            string[] pszLabelName;
            int iCount;

            iRet = 0;
            iCount = 0;
            szDevice = "";
            pszLabelName = null;

            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            pszLabelList[0] = szLabel;
            // Shares the multi-label conversion, including its cache filling.
            iRet = localLabelToDeviceRandom(pszLabelList, ref pszLabelName, ref szDevice, ref iCount);
            if (0 != iRet) {
                return iRet;
            }

            try {
                // The short array receives iSize values for the expanded device list of the one
                // label.
                iRet = m_pActUtlType.ReadDeviceRandom2(szDevice, iSize, out iDataArray[0]);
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

            return iRet;
        }

        // @brief   ランダムに複数点のデバイスの書き込みを行います(16bit(2byte)単位)
        //
        // @param   pszLabelList: 書き込むデバイス
        //			iSize:　書き込み回数
        //			iDataArray： デバイスデータ領域
        //
        // @details	1点デバイス制御「デバイスのランダム書き込み」
        //	        
        // @return リターンコード
        public int WriteDeviceRandom2(ref string[] pszLabelList, int iSize, ref short[] iDataArray)
        {
            int iRet;
            string szDevice;
            string[] pszLabelName;
            int iCount;

            iRet = 0;
            iCount = 0;
            szDevice = "";
            pszLabelName = null;

            // 16-bit variant of the multi-label random write.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            iRet = localLabelToDeviceRandom(pszLabelList, ref pszLabelName, ref szDevice, ref iCount);
            // A failing label in the list aborts the whole write.
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Writes iSize shorts to the joined device list; iDataArray[0] must exist.
                iRet = m_pActUtlType.WriteDeviceRandom2(szDevice, iSize, ref iDataArray[0]);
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

            return iRet;
        }

        // @brief   ランダムに複数点のデバイスの書き込みを行います(16bit(2byte)単位)
        //
        // @param   szLabel: 書き込むデバイス
        //			iSize:　書き込み回数
        //			iDataArray： デバイスデータ領域
        //
        // @details	1点デバイス制御「デバイスのランダム書き込み」
        //	        
        // @return リターンコード
        public int WriteDeviceRandom2(ref string szLabel, int iSize, ref short[] iDataArray)
        {
            int iRet;
            // Single-label form of WriteDeviceRandom2; the label expands to all its devices.
            string[] pszLabelList; pszLabelList = new string[1];
            string szDevice;
            string[] pszLabelName;
            int iCount;

            iRet = 0;
            iCount = 0;
            szDevice = "";
            pszLabelName = null;

            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            pszLabelList[0] = szLabel;
            // Shares the multi-label conversion and its cache.
            iRet = localLabelToDeviceRandom(pszLabelList, ref pszLabelName, ref szDevice, ref iCount);
            if (0 != iRet) {
                return iRet;
            }

            try {
                // Writes iSize shorts to the expanded devices of the one label.
                iRet = m_pActUtlType.WriteDeviceRandom2(szDevice, iSize, ref iDataArray[0]);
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

            return iRet;
        }

        // @brief	バッファメモリ装置（16bit単位）の読出しを行います。
        //
        // @param	iStartIO: (I/Oアドレス指定の時) 先頭I/O番号
        //			iAddress: 読出し開始アドレス
        //			iSize: 読出しサイズ 
        //			sDataArray: 格納域
        //	        
        // @details	1点デバイス制御「バッファメモリ装置の読出し」
        // 
        // @return リターンコード
        public int ReadBuffer(int iStartIO, int iAddress, int iSize, ref short[] sDataArray)
        {
            int iRet;

            iRet = 0;

            // Buffer access takes numeric addresses, so no label conversion or label-update check
            // runs here.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            try {
                // iStartIO, iAddress and iSize are passed unchanged; sDataArray must be non-null,
                // non-empty and hold iSize values.
                iRet = m_pActUtlType.ReadBuffer(iStartIO, iAddress, iSize, out sDataArray[0]);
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

            return iRet;
        }

        // @brief	バッファメモリ装置（16bit単位）の書込みを行います
        //
        // @param	iStartIO: (I/Oアドレス指定の時) 先頭I/O番号
        //			iAddress: 書込み開始アドレス
        //			iSize: 書込みサイズ
        //			sDataArray: 格納域
        //	        
        // @details	1点デバイス制御「バッファメモリ装置の書込み」
        // 
        // @return リターンコード
        public int WriteBuffer(int iStartIO, int iAddress, int iSize, short[] sDataArray)
        {
            int iRet;

            iRet = 0;

            // No label conversion: only the not-open check precedes the call.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            /*通常実行*/
            try {
                // Writes iSize shorts from sDataArray starting at iAddress; an empty array ends in
                // a rethrown exception.
                iRet = m_pActUtlType.WriteBuffer(iStartIO, iAddress, iSize, ref sDataArray[0]);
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

            return iRet;
        }

        // @brief	CPUの時計情報の読出しを行います。
        //
        // @param	lpsYear: 年格納域
        //			lpsMonth: 月格納域
        //			lpsDay: 日格納域
        //			lpsDayOfWeek: 曜日格納域
        //			lpsHour: 時格納域
        //			lpsMinute: 分格納域
        //			lpsSecond: 秒格納域
        //	        
        // @details	「時計情報の読出し」
        // 
        // @return リターンコード
        public int GetClockData(ref short lpsYear, ref short lpsMonth, ref short lpsDay, ref short lpsDayOfWeek, ref short lpsHour, ref short lpsMinute, ref short lpsSecond)
        {
            int iRet;

            iRet = 0;

            // Returns the not-open code before touching the communication object.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            try {
                // All seven ref parameters are passed as out and overwritten on return.
                iRet = m_pActUtlType.GetClockData(out lpsYear, out lpsMonth, out lpsDay, out lpsDayOfWeek, out lpsHour, out lpsMinute, out lpsSecond);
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


            return iRet;
        }

        // @brief	CPUの時計情報の設定を行います。
        //
        // @param	sYear: 設定年
        //			sMonth: 設定月
        //			sDay: 設定日
        //			sDayOfWeek: 設定曜日
        //			sHour: 設定時
        //			sMinute: 設定分
        //			sSecond: 設定秒
        //	        
        // @details	「時計情報の設定」
        //
        // @return リターンコード
        public int SetClockData(short sYear, short sMonth, short sDay, short sDayOfWeek, short sHour, short sMinute, short sSecond)
        {
            int iRet;

            iRet = 0;

            // The not-open check is the only validation; field values are not range-checked here.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            try {
                // Values go to the library unchanged, so any range error comes back as its return
                // code.
                iRet = m_pActUtlType.SetClockData(sYear, sMonth, sDay, sDayOfWeek, sHour, sMinute, sSecond);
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


            return iRet;
        }

        // @brief	ＣＰＵの異常解除を行います。
        //
        // @param	iOperation: 動作指定
        //	        
        // @details	「ＣＰＵの異常解除」
        // 
        // @return リターンコード
        public int SetCpuStatus(int iOperation)
        {
            int iRet;

            iRet = 0;

            // Returns the not-open code while closed.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            try {
                // iOperation is passed through without checking.
                iRet = m_pActUtlType.SetCpuStatus(iOperation);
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

            return iRet;
        }

        // @brief	EventStatus用ハンドルを解放と初期化
        //
        // @param	なし
        //	        
        // @return リターンコード
        public int FreeDeviceStatus()
        {
            int iRet;

            iRet = 0;

            // When not open it returns this code and leaves m_bEventStatus and m_stLabel
            // unchanged; Close only calls it after its own open check.
            if (false == m_bOpenFlg) {
                return unchecked((int)0xF0000004);
            }

            try {
                // The library release runs before the member reset, so an exception here leaves
                // the event state as it was.
                iRet = m_pActUtlType.FreeDeviceStatus();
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

            //メンバを初期化
            m_bEventStatus = false;
            // Reached only after the library call returned, whatever its result, so event
            // monitoring ends even when the library reports an error.
            m_stLabel = null;


            return iRet;
        }

        #endregion

        #region イベント処理

        // @brief   イベント　デバイス値変化処理               
        /// <summary>イベント　デバイス値変化処理</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">e.szDevice: デバイス名称、e.lData: 変化したデバイスの値、e.lReturnCode: リターンコード</param>
        public delegate void DeviceStatusEventHandler(Object sender, DeviceStatusEventArgs e);

        /// <summary>
        /// Custom accessors keep subscribers in m_evDeviceStatus instead of a compiler-generated
        /// field.
        /// </summary>
        public event DeviceStatusEventHandler OnDeviceStatus
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler while the delegate list is rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_evDeviceStatus = (DeviceStatusEventHandler)System.Delegate.Combine(m_evDeviceStatus, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_evDeviceStatus = (DeviceStatusEventHandler)System.Delegate.Remove(m_evDeviceStatus, value);
            }
        }

        /// <summary>
        /// Invokes every subscriber with the given sender; with no subscribers it does nothing.
        /// </summary>
        protected void raise_OnDeviceStatus(Object sender, DeviceStatusEventArgs e)
        {
            DeviceStatusEventHandler DeviceStatusEvent = null;
            // Copying the delegate into a local before the null check means a handler removed on
            // another thread between check and call cannot leave a null to invoke.
            DeviceStatusEvent = m_evDeviceStatus;
            if (DeviceStatusEvent != null)
            {
                DeviceStatusEvent(sender, e);
            }
        }

        // @brief   イベント監視有効時における、デバイスイベントの処理確認
        //
        // @param   szChangedDevice  変化したデバイス名称
        // @param   lplData    変化したデバイスの値
        // @param   lplRet     リターンコード
        private void CheckDeviceStatusEvent(string szChangedDevice, int lplData, int lplRet)
        {
            // Turns a device-change notification into OnDeviceStatus events: label entries
            // matching the device and value are reported by label name, and with no match the raw
            // device name is reported once.
            DeviceStatusEventArgs eo = null;

            int i, j, iMax;
            string szLabel;

            string szDevice;

            szDevice = null;

            i = 0;
            j = 0;

            iMax = 0;

            // Nothing is raised while monitoring is off; when it is on, m_stLabel must be non-null
            // because its Length is read next.
            if (!m_bEventStatus) {
                return;
            }

            // One event argument object is reused for every event this call raises.
            eo = new DeviceStatusEventArgs();

            //メンバデータからラベルを抽出
            iMax = m_stLabel.Length;

            // Each entry whose device and stored value both equal the notification fires once, so
            // two labels on the same device and value raise two events in array order.
            for (i = 0; i < iMax; i++) {

                szDevice = m_stLabel[i].szDevice;
                szLabel = m_stLabel[i].szLabel;

                //変化デバイスの一致 / デバイス値の一致
                if (m_stLabel[i].szDevice == szChangedDevice && m_stLabel[i].iValue == lplData) {
                    // Overwrites the shared eo, so a handler that keeps the reference sees it
                    // change on the next match.
                    eo.szDevice = szLabel;
                    eo.lData = lplData;
                    eo.lReturnCode = lplRet;

                    // Goes through the virtual Fire_OnDeviceStatus, so a derived class can
                    // intercept each event.
                    Fire_OnDeviceStatus(eo);

                    j = j + 1;
                }

            }

            //メンバーになかった場合、従来どおり。
            if (0 == j) {
                // j stays 0 only when nothing matched; subscribers then get the device name in
                // szDevice, so a handler sees either a label name or a device name.
                eo.szDevice = szChangedDevice;
                eo.lData = lplData;
                eo.lReturnCode = lplRet;

                Fire_OnDeviceStatus(eo);
            }
        }


        //*********************************
        //* イベント発行処理
        //*********************************
        protected virtual void Fire_OnDeviceStatus(DeviceStatusEventArgs e)
        {
            // Override to filter or redirect events; the sender passed on is always this
            // component.
            raise_OnDeviceStatus(this, e);
        }

        #endregion

        #region 使用クラス独自内部関数（COM障害置き換え）


        // @brief   ラベル名称をデバイス名称に置き換える                       
        //                                                                  
        // @param   szLabel ラベル名称格納領域                                  
        // @param　 szDevice デバイス名称格納領域                               
        //                                                                  
        // @return  リターンコード        
        protected int localLabelToDevice(string szLabel, ref string szDevice)
        {
            // Converts one label to one device for the single-point methods. It checks the label
            // update time, then uses the cache or two lookups (count first, then names), accepts
            // only labels whose type low byte is 0, caches a successful lookup, and returns the
            // first ';'-separated device. On any failure szDevice keeps the caller's value.
            const bool BOOLEAN_TRUE = true;

            int iRet;
            st_LabelChangeResult MLabelInfo;
            int iLabelCount, iLabelError, iLabelType, iDataType;
            string szLabelName, szDeviceName;

            string[] LabelSep;
            string[] DevSep;

            szDeviceName = "";
            szLabelName = "";

            MLabelInfo = null;

            iRet = 0;

            iLabelCount = 0;
            iLabelType = 0;
            iDataType = 0;
            iLabelError = 0;

            LabelSep = null;
            int[] iDataTypeArray;
            int[] iDataSizeArray;

            iDataSizeArray = null;
            iDataTypeArray = null;

            // ラベル更新時間が変わっていればキャッシュをクリアしてから置き換える
            iRet = LocalCheckLabelUpdate();
            // An update-time failure aborts with its code; a changed time has already emptied the
            // cache at this point.
            if (0 != iRet) {
                return iRet;
            }

            // A hit may have been cached by the block or random conversion, so the label type is
            // tested again here.
            if (BOOLEAN_TRUE == m_dicLabelChangeBuff.TryGetValue(szLabel, out MLabelInfo))
            {
                // e.g. a cached type of 0x101 masks to 1 and is refused, while 0x100 masks to 0
                // and passes.
                if (0 != (MLabelInfo.iLabelType & 0x000000ff))
                {
                    iRet = unchecked((int)0xF3000001);

                    return iRet;

                }

                // On a hit both lookups are skipped; only the names are taken from the entry.
                szLabelName = MLabelInfo.szLabelName;
                szDeviceName = MLabelInfo.szDeviceName;
            }
            else
            {
                //ラベル情報数を取得
                try
                {
                    // The first lookup supplies the element count used to size the arrays for
                    // GetLabelInfo, plus the label type, the data type and an error detail.
                    iRet = m_pMXLabelInfo.GetLabelInfoCount(szLabel, m_lActLogicalStationNumber, out iLabelCount, out iLabelType, out iDataType, out iLabelError);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }

                if (0 != iRet)
                {
                    // Return values 1 and 6 each map to their own code; any other nonzero value is
                    // classified by iLabelError, with CPU-type and communication-type errors
                    // reported separately and all else as the wrong-type code.
                    if (1 == iRet)
                    {
                        //局別ラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000004);

                        return iRet;

                    }
                    else if (6 == iRet)
                    {
                        //システムラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000005);

                        return iRet;

                    }



                    // Reached only for a nonzero return other than 1 and 6.
                    if (LABELERR_CPUTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000006);

                        return iRet;

                    }
                    else if (LABELERR_COMTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000002);

                        return iRet;

                    }

                    iRet = unchecked((int)0xF3000001);
                    return iRet;

                }

                // Testing the type before the second lookup avoids GetLabelInfo for labels this
                // conversion cannot use.
                if (0 != (iLabelType & 0x000000ff))
                {
                    iRet = unchecked((int)0xF3000001);
                    return iRet;

                }



                // Sized from the count because GetLabelInfo fills one data type and one size per
                // element through the first element of each array.
                iDataSizeArray = new int[iLabelCount];
                iDataTypeArray = new int[iLabelCount];

                //ラベル名称からラベル情報を取得
                try
                {
                    // iLabelCount goes in by ref and may come back changed; a zero count is
                    // handled as a failure below.
                    iRet = m_pMXLabelInfo.GetLabelInfo(szLabel, m_lActLogicalStationNumber, ref iLabelCount, out szLabelName, out szDeviceName, out iDataTypeArray[0], out iDataSizeArray[0], out iLabelError);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }

                // A zero return with a zero count skips the 1 and 6 tests and, unless iLabelError
                // names the CPU or communication type, yields the wrong-type code.
                if (0 != iRet || 0 == iLabelCount)
                {
                    if (1 == iRet)
                    {
                        //局別ラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000004);

                        return iRet;

                    }
                    else if (6 == iRet)
                    {
                        //システムラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000005);

                        return iRet;

                    }

                    if (LABELERR_CPUTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000006);

                        return iRet;

                    }
                    else if (LABELERR_COMTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000002);

                        return iRet;

                    }

                    iRet = unchecked((int)0xF3000001);
                    return iRet;

                }

                // Only successful lookups are cached: type and data type come from
                // GetLabelInfoCount, count and names from GetLabelInfo.
                MLabelInfo = new st_LabelChangeResult();
                MLabelInfo.szLabelName = szLabelName;
                MLabelInfo.szDeviceName = szDeviceName;
                MLabelInfo.iLabelType = iLabelType;
                MLabelInfo.iInfoCount = iLabelCount;
                MLabelInfo.iDataType = iDataType;

                // Add meets no duplicate key here because TryGetValue has just missed it.
                m_dicLabelChangeBuff.Add(szLabel,MLabelInfo);

            }

            //ラベルを分割
            LabelSep = szLabelName.Split(m_strSepString, StringSplitOptions.RemoveEmptyEntries);
            // Splitting on ';' with empty entries removed: "D100;D101" gives two devices and only
            // D100 is kept, while an empty string or ";;" gives none.
            DevSep = szDeviceName.Split(m_strSepString, StringSplitOptions.RemoveEmptyEntries);

            // Cached entries reach this too, so an entry with no devices fails on every call until
            // the cache is cleared.
            if (0 == DevSep.Length)
            {
                //ラベルは存在するが有効なデバイスではない場合
                iRet = unchecked((int)0xF3000001);
            }
            else
            {
                // Only the first device is handed back; the rest of the list is ignored by
                // single-point access.
                szDevice = DevSep[0];
                iRet = 0;
            }

            return iRet;
        }

        // @brief   ラベル名称をデバイス名称に置き換える                       
        //                                                                  
        // @param   szLabel ラベル名称格納領域                                  
        // @param　 szDevice デバイス名称格納領域                               
        // @param	iCount ラベルが要素数の数を取得する格納領域                         
        //                                                                  
        // @return  リターンコード     
        protected int localLabelToDeviceBlock(string szLabel, ref string szDevice, ref int iCount)
        {
            // Block form of the conversion: same update check, cache and two-step lookup, but the
            // label type low byte must be exactly 1, and on success the element count is returned
            // with the first device. The caller's szDevice and iCount stay untouched on failure.
            const bool BOOLEAN_TRUE = true;
            int iRet, iLabelType, iLabelError, iDataType;
            st_LabelChangeResult MLabelInfo;
            string[] LabelSep;
            string[] DevSep;

            string szLabelName, szDeviceName;
            int iLabelCount;

            int[] iDataTypeArray;
            int[] iDataSizeArray;

            iDataSizeArray = null;
            iDataTypeArray = null;

            iRet = 0;
            iLabelError = 0;
            iDataType = 0;
            iLabelCount = 0;
            iLabelType = 0;

            szDeviceName = "";
            szLabelName = "";


            // ラベル更新時間が変わっていればキャッシュをクリアしてから置き換える
            iRet = LocalCheckLabelUpdate();
            // Update-time failures abort before the cache is read.
            if (0 != iRet) {
                return iRet;
            }

            // Entries cached by the single or random conversion are rechecked for the block type.
            if (BOOLEAN_TRUE == m_dicLabelChangeBuff.TryGetValue(szLabel, out MLabelInfo))
            {
                // e.g. 0x0101 passes, 0x0100 and 0x0102 are refused with the wrong-type code.
                if (1 != (MLabelInfo.iLabelType & 0x000000ff))
                {
                    iRet = unchecked((int)0xF3000001);

                    return iRet;

                }

                szLabelName = MLabelInfo.szLabelName;
                szDeviceName = MLabelInfo.szDeviceName;

                // The cached count lets block calls skip both lookups.
                iLabelCount = MLabelInfo.iInfoCount;
            }
            else
            {

                //ラベル情報数を取得
                try
                {
                    // Same count lookup as the single conversion; its type decides acceptance
                    // before GetLabelInfo runs.
                    iRet = m_pMXLabelInfo.GetLabelInfoCount(szLabel, m_lActLogicalStationNumber, out iLabelCount, out iLabelType, out iDataType, out iLabelError);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }

                if (0 != iRet)
                {
                    if (1 == iRet)
                    {
                        //局別ラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000004);

                        return iRet;

                    }
                    else if (6 == iRet)
                    {
                        //システムラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000005);

                        return iRet;

                    }

                    if (LABELERR_CPUTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000006);

                        return iRet;

                    }
                    else if (LABELERR_COMTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000002);

                        return iRet;

                    }

                    iRet = unchecked((int)0xF3000001);
                    return iRet;
                }

                // Refusing here avoids the second lookup for non-block labels.
                if (1 != (iLabelType & 0x000000ff))
                {
                    iRet = unchecked((int)0xF3000001);
                    return iRet;

                }


                // One slot per element for the data types and sizes filled by GetLabelInfo.
                iDataSizeArray = new int[iLabelCount];
                iDataTypeArray = new int[iLabelCount];

                //ラベル名称からラベル情報を取得
                try
                {
                    // iLabelCount may be updated by this call and is the value cached and
                    // returned.
                    iRet = m_pMXLabelInfo.GetLabelInfo(szLabel, m_lActLogicalStationNumber, ref iLabelCount, out szLabelName, out szDeviceName, out iDataTypeArray[0], out iDataSizeArray[0], out iLabelError);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }

                if (0 != iRet || 0 == iLabelCount)
                {
                    if (1 == iRet)
                    {
                        //局別ラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000004);

                        return iRet;

                    }
                    else if (6 == iRet)
                    {
                        //システムラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000005);

                        return iRet;

                    }

                    if (LABELERR_CPUTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000006);

                        return iRet;

                    }
                    else if (LABELERR_COMTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000002);

                        return iRet;

                    }

                    iRet = unchecked((int)0xF3000001);
                    return iRet;

                }

                // Cached with the type from the first lookup, so later hits can repeat the
                // block-type test.
                MLabelInfo = new st_LabelChangeResult();
                MLabelInfo.szLabelName = szLabelName;
                MLabelInfo.szDeviceName = szDeviceName;
                MLabelInfo.iLabelType = iLabelType;
                MLabelInfo.iInfoCount = iLabelCount;
                MLabelInfo.iDataType = iDataType;

                // No duplicate is possible because TryGetValue missed.
                m_dicLabelChangeBuff.Add(szLabel, MLabelInfo);

            }

            //ラベルを分割
            LabelSep = szLabelName.Split(m_strSepString, StringSplitOptions.RemoveEmptyEntries);
            // An empty device list fails with the wrong-type code even though the label exists.
            DevSep = szDeviceName.Split(m_strSepString, StringSplitOptions.RemoveEmptyEntries);

            if (0 == DevSep.Length)
            {
                //ラベルは存在するが有効なデバイスではない場合
                iRet = unchecked((int)0xF3000001);
            }
            else
            {
                // Only the first device goes to the library; the block length comes from the
                // caller's iSize.
                szDevice = DevSep[0];
                // Set together with szDevice only on success; on failure iCount keeps the caller's
                // value.
                iCount = iLabelCount;
                iRet = 0;
            }

            return iRet;
        }




        // @brief   ラベル名称をデバイス名称に置き換える                       
        //                                                                  
        // @param   arrLabelList ラベル名称格納領域(複数ポイント指定可能)                              
        // @param   arrLabelName ラベル名称の取得領域
        // @param　 szDevice デバイス名称格納領域                               
        // @param	iCount ラベルが要素数の数を取得する格納領域                         
        //                                                                  
        // @return  リターンコード     
        protected int localLabelToDeviceRandom(string[] arrLabelList, ref string[] arrLabelName, ref string szDevice, ref int iCount)
        {
            // Expands a list of labels into one '\n'-joined device text for random access. For
            // each label it uses the cache or the two lookups, appends the first iLabelCount split
            // devices, and collects label names and a running element total; any failing label
            // aborts with its code. No label-type test is applied, so every label type is
            // accepted.
            const bool BOOLEAN_TRUE = true;
            int iRet, iLabelError, iDataType, iLabelType;
            int iLabelCount, iAllCount;
            st_LabelChangeResult MLabelInfo;
            string szDeviceName, szLabelName, szLabelNameList;
            string[] DevSep;

            int[] iDataTypeArray;
            int[] iDataSizeArray;

            iDataSizeArray = null;
            iDataTypeArray = null;

            iRet = 0;

            DevSep = null;
            int i;

            iDataType = 0;
            iLabelType = 0;
            iLabelError = 0;
            iLabelCount = 0;

            i = 0;
            iAllCount = 0;
            szDeviceName = "";
            szLabelName = "";
            szLabelNameList = "";


            // ラベル更新時間が変わっていればキャッシュをクリアしてから置き換える
            iRet = LocalCheckLabelUpdate();
            // One update-time check covers the whole list.
            if (0 != iRet) {
                return iRet;
            }

            // Labels are handled in list order, which also fixes the order of devices in szDevice.
            for (; arrLabelList.Length > i; i++)
            {

                // Cache hits take count and names directly.
                if (BOOLEAN_TRUE == m_dicLabelChangeBuff.TryGetValue(arrLabelList[i],out MLabelInfo))
                {
                    szLabelName = MLabelInfo.szLabelName;
                    szDeviceName = MLabelInfo.szDeviceName;
                    iLabelCount = MLabelInfo.iInfoCount;

                }
                else
                {
                    //ラベル情報数を取得
                    try
                    {
                        // Fresh lookups skip the type test made by the single and block
                        // conversions.
                        iRet = m_pMXLabelInfo.GetLabelInfoCount(arrLabelList[i], m_lActLogicalStationNumber, out iLabelCount, out iLabelType, out iDataType, out iLabelError);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.ToString());
                    }

                    if (0 != iRet)
                    {
                        if (1 == iRet)
                        {
                            //局別ラベルでラベルが見つからなかった場合
                            iRet = unchecked((int)0xF3000004);

                            return iRet;

                        }
                        else if (6 == iRet)
                        {
                            //システムラベルでラベルが見つからなかった場合
                            iRet = unchecked((int)0xF3000005);

                            return iRet;

                        }

                        if (LABELERR_CPUTYPE == iLabelError)
                        {
                            iRet = unchecked((int)0xF3000006);

                            return iRet;

                        }
                        else if (LABELERR_COMTYPE == iLabelError)
                        {
                            iRet = unchecked((int)0xF3000002);

                            return iRet;

                        }

                        iRet = unchecked((int)0xF3000001);
                        return iRet;

                    }


                    // Arrays sized from the count for the per-element outputs of GetLabelInfo.
                    iDataSizeArray = new int[iLabelCount];
                    iDataTypeArray = new int[iLabelCount];

                    //ラベル名称からラベル情報を取得
                    try
                    {
                        // iLabelCount may change here and is the count cached and used for the
                        // device loop.
                        iRet = m_pMXLabelInfo.GetLabelInfo(arrLabelList[i], m_lActLogicalStationNumber, ref iLabelCount, out szLabelName, out szDeviceName, out iDataTypeArray[0], out iDataSizeArray[0], out iLabelError);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.ToString());
                    }

                    // Zero return with zero count falls through to the iLabelError checks, then
                    // the wrong-type code.
                    if (0 != iRet || 0 == iLabelCount)
                    {
                        if (1 == iRet)
                        {
                            //局別ラベルでラベルが見つからなかった場合
                            iRet = unchecked((int)0xF3000004);

                            return iRet;


                        }else if (6 == iRet)
                        {
                            //システムラベルでラベルが見つからなかった場合
                            iRet = unchecked((int)0xF3000005);

                            return iRet;

                        }

                        if (LABELERR_CPUTYPE == iLabelError)
                        {
                            iRet = unchecked((int)0xF3000006);

                            return iRet;

                        }
                        else if (LABELERR_COMTYPE == iLabelError)
                        {
                            iRet = unchecked((int)0xF3000002);

                            return iRet;

                        }

                        iRet = unchecked((int)0xF3000001);
                        return iRet;

                    }

                    MLabelInfo = new st_LabelChangeResult();
                    MLabelInfo.szLabelName = szLabelName;
                    MLabelInfo.szDeviceName = szDeviceName;
                    MLabelInfo.iLabelType = iLabelType;
                    MLabelInfo.iInfoCount = iLabelCount;
                    MLabelInfo.iDataType = iDataType;

                    // A label repeated in arrLabelList is looked up once; its second occurrence
                    // hits the entry added here.
                    m_dicLabelChangeBuff.Add(arrLabelList[i],MLabelInfo);

                }

                // Empty entries are removed, so every DevSep element is non-empty text.
                DevSep = szDeviceName.Split(m_strSepString, StringSplitOptions.RemoveEmptyEntries);


                // Takes the first iLabelCount devices of the split list; e.g. label A with "D0;D1"
                // and count 2, then B with "M5" and count 1, build "D0\nD1\nM5\n".
                for (int j = 0; j < iLabelCount; j++)
                {

                    // szDevice is appended to rather than replaced, so callers must pass it empty,
                    // as the shown callers do.
                    szDevice = szDevice + DevSep[j] + "\n";

                }

                // Names are joined with ';' and split back after the loop, dropping empty names; a
                // name that itself holds ';' comes back as several entries.
                szLabelNameList = szLabelNameList + szLabelName + m_strSepString[0];
                // Running element total, 3 in the example above, returned through iCount.
                iAllCount = iAllCount + iLabelCount;

            }

            // arrLabelName is set even when the conversion then fails below.
            arrLabelName = szLabelNameList.Split(m_strSepString, StringSplitOptions.RemoveEmptyEntries);

            // With an empty start value this holds only for an empty label list, because every
            // accepted label has a nonzero count and adds at least one device and "\n".
            if ("" == szDevice)
            {
                iRet = unchecked((int)0xF3000001);
            }
            else
            {
                // iCount and iRet 0 are set only on success; szDevice has already been built
                // either way.
                iCount = iAllCount;
                iRet = 0;
            }

            return iRet;
        }


        // @brief   ラベル名称の暗黙の要素数を指定する
        //          ラベル名称をデバイス名称 + 要素数に置き換える                      
        //                                                                
        // @param   szLabel ラベル名称格納領域                               
        // @param　 szDevice デバイス名称格納領域                           
        //                                                                
        // @return  リターンコード     
        protected int localLabelToDeviceSingle(string szLabel, ref string szDevice)
        {
            // Strictest form of the conversion: the label type low byte must be 0, the element
            // count exactly 1 and the data type word, double word or float, tested both on a cache
            // hit and after the first lookup. On success the first ';'-separated device is
            // returned.
            const bool BOOLEAN_TRUE = true;

            int iRet;

            st_LabelChangeResult MLabelInfo;

            int iLabelCount, iLabelError;

            Int32 iDataType, iLabelType;

            string szLabelName, szDeviceName;

            string[] LabelSep;

            string[] DevSep;
            szDeviceName = "";
            szLabelName = "";
            MLabelInfo = null;

            iRet = 0;

            iLabelCount = 0;
            iDataType = 0;
            iLabelType = 0;
            iLabelError = 0;

            LabelSep = null;
            int[] iDataTypeArray;
            int[] iDataSizeArray;

            iDataSizeArray = null;
            iDataTypeArray = null;
            // ラベル更新時間が変わっていればキャッシュをクリアしてから置き換える
            iRet = LocalCheckLabelUpdate();
            // Update-time failures abort first.
            if (0 != iRet) {
                return iRet;
            }

            // Hits cached by other conversions are rechecked against all three rules.
            if (BOOLEAN_TRUE == m_dicLabelChangeBuff.TryGetValue(szLabel, out MLabelInfo))
            {
                // e.g. a cached entry with type 0x100 and count 2 fails the count test even though
                // its type passes.
                if (0 != (MLabelInfo.iLabelType & 0x000000ff) || 1 != MLabelInfo.iInfoCount)
                {
                    iRet = unchecked((int)0xF3000001);

                    return iRet;

                }

                //1項の時にはデータ型を判定
                switch (MLabelInfo.iDataType)
                    {
                        // Only these three data types pass; e.g. a data type of 30 returns the
                        // wrong-type code.
                        case LABELDATATYPE_WORD:
                        case LABELDATATYPE_DWORD:
                        case LABELDATATYPE_FLOAT:
                            break;
                        default:

                            iRet = unchecked((int)0xF3000001);

                            return iRet;

                }

                // A hit that passes the checks skips both lookups.
                szLabelName = MLabelInfo.szLabelName;
                szDeviceName = MLabelInfo.szDeviceName;

            }
            else
            {
                //ラベル情報数を取得
                try
                {
                    // The count, type and data type from this lookup are all checked before
                    // GetLabelInfo runs.
                    iRet = m_pMXLabelInfo.GetLabelInfoCount(szLabel, m_lActLogicalStationNumber, out iLabelCount, out iLabelType, out iDataType, out iLabelError);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }

                if (0 != iRet)
                {
                    if (1 == iRet)
                    {
                        //局別ラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000004);

                        return iRet;

                    }
                    else if (6 == iRet)
                    {
                        //システムラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000005);

                        return iRet;

                    }

                    if (LABELERR_CPUTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000006);

                        return iRet;

                    }
                    else if (LABELERR_COMTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000002);

                        return iRet;

                    }

                    iRet = unchecked((int)0xF3000001);
                    return iRet;

                }

                // A multi-element or array-type label never reaches the second lookup.
                if (0 != (iLabelType & 0x000000ff) || 1 != iLabelCount)
                {
                    iRet = unchecked((int)0xF3000001);
                    return iRet;

                }

                //1項の時にはデータ型を判定
                switch (iDataType)
                    {
                        // Same data-type filter as the cache-hit path.
                        case LABELDATATYPE_WORD:
                        case LABELDATATYPE_DWORD:
                        case LABELDATATYPE_FLOAT:
                            break;
                        default:

                            iRet = unchecked((int)0xF3000001);

                            return iRet;

                }

                // With the count proven to be 1, both arrays hold a single slot.
                iDataSizeArray = new int[iLabelCount];
                iDataTypeArray = new int[iLabelCount];

                //ラベル名称からラベル情報を取得
                try
                {
                    // iLabelCount may change here; a zero count is caught just below.
                    iRet = m_pMXLabelInfo.GetLabelInfo(szLabel, m_lActLogicalStationNumber, ref iLabelCount, out szLabelName, out szDeviceName, out iDataTypeArray[0], out iDataSizeArray[0], out iLabelError);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }

                if (0 != iRet || 0 == iLabelCount)
                {
                    if (1 == iRet)
                    {
                        //局別ラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000004);

                        return iRet;

                    }
                    else if (6 == iRet)
                    {
                        //システムラベルでラベルが見つからなかった場合
                        iRet = unchecked((int)0xF3000005);

                        return iRet;

                    }

                    if (LABELERR_CPUTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000006);

                        return iRet;

                    }
                    else if (LABELERR_COMTYPE == iLabelError)
                    {
                        iRet = unchecked((int)0xF3000002);

                        return iRet;

                    }

                    iRet = unchecked((int)0xF3000001);
                    return iRet;

                }


                // Cached only after every check passed, so later hits by this routine still
                // recheck their own rules.
                MLabelInfo = new st_LabelChangeResult();
                MLabelInfo.szLabelName = szLabelName;
                MLabelInfo.szDeviceName = szDeviceName;
                MLabelInfo.iLabelType = iLabelType;
                MLabelInfo.iInfoCount = iLabelCount;
                MLabelInfo.iDataType = iDataType;

                // No duplicate key is possible because TryGetValue missed.
                m_dicLabelChangeBuff.Add(szLabel,MLabelInfo);

            }

            //ラベルを分割
            LabelSep = szLabelName.Split(m_strSepString, StringSplitOptions.RemoveEmptyEntries);
            // Empty entries are removed before the device list is tested.
            DevSep = szDeviceName.Split(m_strSepString, StringSplitOptions.RemoveEmptyEntries);
            // A label with no device text fails with the wrong-type code.
            if (0 == DevSep.Length)
            {
                //ラベルは存在するが有効なデバイスではない場合
                iRet = unchecked((int)0xF3000001);
            }
            else
            {
                // The first device is the result; szDevice is unchanged on failure.
                szDevice = DevSep[0];
                iRet = 0;
            }

            return iRet;
        }


        // @brief  ラベル更新時間を取得、更新があった場合キャッシュユーザーバッファをクリアする
        //
        // @param  なし                                                            
        //                                                                        
        // @return リターンコード
        protected int LocalCheckLabelUpdate()
        {
            // Reads the label update time for the current station and empties the cache when it
            // differs from the stored one. Every conversion calls it first, so each label access
            // costs at least this lookup even on a cache hit.
            int iRet;
            long lUpdateTime;
            int iErrorCode;

            iErrorCode = 0;
            lUpdateTime = 0;

            // The station is read at call time, so a station change takes effect here immediately.
            iRet = m_pMXLabelInfo.GetLabelUpdateTime(m_lActLogicalStationNumber, out lUpdateTime, out iErrorCode);
            if (0 != iRet) {
                // Return 1 has its own code; otherwise the error detail decides, with the
                // double-open and communication-type details sharing one code.
                if (1 == iRet) {
                    //局別ラベルでラベルが見つからなかった場合
                    iRet = unchecked((int)0xF3000004);

                    return iRet;

                }
                else if (LABELERR_OPENDOUBLECHK == iErrorCode) {
                    // Same code as the communication-type case below.
                    iRet = unchecked((int)0xF3000002);

                    return iRet;

                }
                else if (LABELERR_CPUTYPE == iErrorCode) {
                    iRet = unchecked((int)0xF3000006);

                    return iRet;

                }
                else if (LABELERR_COMTYPE == iErrorCode) {
                    iRet = unchecked((int)0xF3000002);

                    return iRet;

                }

            }

            // A changed time, including the first call after Open or Close reset the field to 0,
            // empties the cache so stale label-to-device mappings are reloaded; an unchanged time
            // keeps every entry.
            if (m_lLabelUpdateTime != lUpdateTime) {
                m_dicLabelChangeBuff.Clear();
                m_lLabelUpdateTime = lUpdateTime;
            }

            // A nonzero result not matched above still reaches here and is returned after the
            // comparison, so callers treat it as a failure.
            return iRet;

        }



        /// <summary>
        /// Runs once before the type is first used, so the separator is ready before any conversion
        /// splits.
        /// </summary>
        static DotUtlType()
        {
            // The one-element array is shared by all instances and read-only in use.
            m_strSepString = new string[1];
            m_strSepString[0] = ";";
        }

        /// <summary>
        /// With bDisposing true it releases the designer container, then the base component. The
        /// communication object and the open/connect flags are not touched, so disposing does not
        /// close an open session.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    ReleaseComponents();
                }
                finally
                {
                    // The finally makes base disposal happen even if releasing the container
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: managed members are left alone and only the base component is
                // told to release.
                base.Dispose(false);
            }
        }
    }
    #endregion
}
