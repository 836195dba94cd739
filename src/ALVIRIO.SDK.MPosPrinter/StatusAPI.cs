using System;

namespace ALVIRIO.SDK.MPosPrinter
{    
    /// <summary>
    /// The driver calls this with the raw 32-bit status word. CBFuncProc always returns 0.
    /// </summary>
    public delegate int FncCbStatus(UInt32 status);

    #region Statusのビット情報

    /// <summary>Status情報を表すenum型</summary>
    [Flags]
    public enum ASB : uint
    {
        /// <summary>
        /// This is a Flags enum, so several bits can be set at once. Values are the driver's status
        /// bits cast directly, with no translation.
        /// </summary>
        MASK 				            = 0x80f10d17,		// PH,SIIデバイス専用 //Status maskの値
        VP_ERR				            = 0x00000001,		// PH,SIIデバイス専用 //VP error
        HARDWARE_ERR			        = 0x00000002,		// PH,SIIデバイス専用 //hardware error (KU)
        HEAD_TEMPERATUR_ERR             = 0x00000004,		// PH,SIIデバイス専用 //head temperture error
        RECEIPT_END 			        = 0x00000010,		// PH,SIIデバイス専用 //receipt end
        PAPER_FEED				        = 0x00000100,		// PH,SIIデバイス専用 //paper feed
        NOW_PRINTING			        = 0x00000400,		// PH,SIIデバイス専用 //printing
        RETURN_WAITING	                = 0x00000800,		// PH,SIIデバイス専用 //returning
        FLASH_MEMORY_REWRITING	        = 0x00010000,		// PH,SIIデバイス専用 //FLASH ROM rewriting
        BATTERY_LOW 			        = 0x00100000,		// PH,SIIデバイス専用 //battery (low)
        BATTERY_MIDDLE 		            = 0x00200000,		// PH,SIIデバイス専用 //battery (middle)
        BATTERY_FULL 			        = 0x00400000,		// PH,SIIデバイス専用 //battery (full)
        BATTERY_ERR 			        = 0x00800000,		// PH,SIIデバイス専用 //battery error
                                                            // KU固有なビット
        AUTORECOVER_ERR			        = 0x20000000,		// 自動復帰可能エラー
        UNRECOVER_ERR			        = 0x40000000,		// 自動復帰不可能エラー
        NO_RESPONSE				        = 0x80000000,		// ステータスが取得不能
    }

    #endregion

    /// <summary>
    /// プリンター情報を管理するAPI
    /// </summary>
    public partial class StatusAPI
    {
        /// <summary>最後に発生したエラー</summary>
        private ErrorCode lastError;

        /// <summary>ライブラリに渡すステータスのコールバック</summary>
        private static FncCbStatus callback;

        /// <summary>印刷機とのセッションID</summary>
        private static int sessionId = 0;

        #region パブリック 外部からアクセス可能な型系処理

        /// <summary>
        /// Statusを取得しタイミングを指定するデリゲート
        /// </summary>
        /// <param name="status">印刷機のStatus情報</param>
        public delegate void StatusCallbackHandler(ASB status);

        /// <summary>
        /// デリゲートで指定したメソッドを関連づけるプロパティ
        /// </summary>
        /// <remarks>デリゲートにハンドルを関連づけ
        /// フォームに定義したメソッドを格納できるプロパティ</remarks>
        public event StatusCallbackHandler StatusCallback;

        /// <summary>
        /// セッションIDが醸されているか確認する
        /// </summary>
        /// <remarks>
        /// 印刷機能を使用する場合、このプロパティで使用する
        /// セッションIDが有効か確認できるプロパティ
        /// </remarks>
        public bool IsValid
        {
            get
            {
                // 0 means no session. OpenMonPrinter stores only positive ids and a successful
                // CloseMonPrinter resets it to 0. The field is static, so all StatusAPI instances
                // share one session.
                if (sessionId == 0)
                    return false;

                return true;
            }
        }

        /// <summary>最後に発生したエラーを取得するプロパティ</summary>
        public ErrorCode LastError
        {
            get
            {
                return lastError;
            }
        }

        /// <summary>印刷機のステータス取得</summary>
        /// <remarks>プリンターのステータスを取得する</remarks>
        /// <seealso cref="ASB">ASB Enum型</seealso>
        public ASB Status
        {
            get
            {
                UInt32 retStatus = 0;
                // ERR_ABORT stands if the native call throws, so a failure is still recorded.
                ErrorCode err = ErrorCode.ERR_ABORT;
                try
                {
                    err = (ErrorCode)DllLoad.GetStatus(sessionId, ref retStatus);

                }
                catch
                {
                    // 例外処理（なし）
                }
                // Failure does not show in the returned value; only LastError changes. LastError
                // is never cleared on success, so it can hold an older error.
                if (err != ErrorCode.SUCCESS)
                {
                    lastError = err;
                }
                return (SetReturnStatus(retStatus));
            }
        }

        #endregion


        #region 内部処理メソッド

        /// <summary>
        /// ステータスのコールバック関数
        /// ライブラリで通知されたステータスを使用してステータスコールバック関数を起動する
        /// </summary>
        /// <param name="status">ライブラリ通知のステータス</param>
        private int CBFuncProc(UInt32 status)
        {
            // ステータス変換処理
            ASB stat = SetReturnStatus(status);

            // 受け取ったデリゲートハンドルにステータスを渡す
            // A status that comes while no handler is subscribed is dropped.
            StatusCallback?.Invoke(stat);

            // This value goes back to the driver and is 0 whatever the handlers do.
            return (0);
        }


        /// <summary>
        /// ライブラリ通知のステータスをASB型に変換する
        /// </summary>
        /// <param name="dwStatus">ライブラリ通知のステータス</param>
        private ASB SetReturnStatus(UInt32 dwStatus)
        {
            // This is a plain cast, so bits pass through unchanged, including any not named in
            // ASB.
            return (ASB)dwStatus;
        }
        #endregion
    }
}
