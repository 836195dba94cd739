/*
 * Wraps the native printer library in StatusAPI methods, each passing the static, process-wide
 * sessionId to a DllLoad entry point and casting the int result to ErrorCode. Any non-success code
 * is stored in the per-instance lastError, which a later success never clears. OpenMonPrinter must
 * run first: it is the only method here that makes sessionId nonzero, and CloseMonPrinter resets
 * it to 0. Exceptions from native calls are swallowed, so a throw before err is assigned returns
 * the preset ERR_ABORT. Byte-array methods pin managed buffers and, through the private Core
 * helpers, trim read buffers to the reported length; the string overloads then decode them as
 * ASCII.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace ALVIRIO.SDK.MPosPrinter
{
    /// <summary>
    /// プリンター情報を管理するAPI
    /// </summary>
    public partial class StatusAPI
    {
        /// <summary>排他制御用オブジェクト (static like the session id it guards)</summary>
        private static Object syncObject = new Object();

        #region 内部処理メソッド

        /// <summary>
        /// 印刷機とのセッションを開始
        /// </summary>
        /// <remarks>
        /// マニュアルのAPIリファレンスの読み方で書かれているフローチャートを参照ください。<br /><br />
        /// （共通注意）<br />
        /// 本関数が返却したIOセッションIDが有効な間は、印刷機へのアクセスを行う機能の実行を禁止します。<br /><br />
        /// （起動エラー時）<br />
        /// エラーの原因追求が困難な場合、リファレンスマニュアル参照ください。<br />
        /// その時、ログ採取の有無に関わらずレジストリ情報が必要です。<br />
        /// </remarks>
        /// <param name="type">オープンする端末の種類</param>
        /// <param name="name">ファイル名、またはデバイス名</param>
        /// <returns>すでに開いていた場合はERR_OPENED</returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode OpenMonPrinter(OpenType type, String name)
        {
            // Preset to ERR_OPENED so a caller who finds a session already open, before or after
            // taking the lock, gets that code without any native call.
            ErrorCode err = ErrorCode.ERR_OPENED;

            // Unlocked fast check; the same test is repeated under the lock so two racing threads
            // cannot both open a session. syncObject and sessionId are static, so this covers
            // every StatusAPI instance.
            if (sessionId == 0)
            {
                // Entered before the try so the finally calls Monitor.Exit only when the lock was
                // actually taken.
                Monitor.Enter(syncObject);
                try
                {
                    // A positive return is the new session id; a negative one is an ErrorCode.
                    // A session opened by another thread while this one waited keeps ERR_OPENED.
                    if (sessionId == 0)
                        err = (ErrorCode)DllLoad.OpenMonPrinterW((int)type, name);
                    // The native result is both id and error: a return of 3 becomes sessionId 3
                    // and SUCCESS, while -80 stays ERR_ACCESS. The negative ERR_OPENED preset
                    // falls through both branches untouched.
                    if (err > 0)
                    {
                        sessionId = (int)err;
                        err = ErrorCode.SUCCESS;
                    }
                    else if (err == 0)
                    {
                        // Zero cannot serve as an id because sessionId 0 means no session (IsValid
                        // tests for it), so it is reported as ERR_OPENED.
                        err = ErrorCode.ERR_OPENED;
                    }
                }
                catch
                {
                    // 通信エラーの場合
                    err = ErrorCode.ERR_ABORT;
                }
                finally
                {
                    Monitor.Exit(syncObject);
                }
            }

            // Only failures are recorded; after a success lastError still holds the previous
            // failure.
            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機とのセッションを終了
        /// </summary>
        /// <remarks>
        /// 成功した場合はセッションIDを無効にします。<br />
        /// </remarks>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode CloseMonPrinter()
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // control printer
            try
            {
                err = (ErrorCode)DllLoad.CloseMonPrinter(sessionId);
            }
            catch
            {
                // 例外処理（なし）
            }

            // sessionId is cleared only on success, so after a failed close IsValid stays true and
            // later calls keep using the same id.
            if (err == ErrorCode.SUCCESS)
                sessionId = 0;
            else
                lastError = err;

            return err;
        }

        /// <summary>
        /// 以後印刷機はこのアプリケーションしか使用しないことを示す
        /// </summary>
        /// <param name="timeout">待機時間[msec]</param>
        public ErrorCode LockPrinter(Int32 timeout)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // control printer
            try
            {
                // The signed timeout is reinterpreted as unsigned, so -1 reaches the library as
                // 4294967295.
                err = (ErrorCode)DllLoad.LockPrinter(sessionId, (UInt32)timeout);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 他のアプリケーションが印刷機を使用できるようにする
        /// </summary>
        /// <remarks>
        /// LockPrinterの動作を解除します<br />
        /// LockPrinterとは異なり、本機能を実行するとLockPrinterを実行したアプリケーションと異なるアプリケーションから
        /// でも動作可能になるので注意してください。<br />
        /// </remarks>
        public ErrorCode UnlockPrinter()
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // control printer
            try
            {
                // Uses the same static sessionId that LockPrinter used; this instance does not
                // track whether it took the lock.
                err = (ErrorCode)DllLoad.UnlockPrinter(sessionId);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機のコマンドの即時実行
        /// </summary>
        /// <param name="cmd">プリンタ固有コマンド格納用変数</param>
        /// <param name="data">読み込みたい場合に設定情報が入る変数</param>
        /// <param name="timeout">プリンタが非busyになるまでのタイムアウト[msec]<br /><br />
        /// プリンタ側が共有資源待ちの時、マニュアル記載以下だとERR_TIMEOUT<br /><br />
        /// タイムアウト値が非busyまで、マニュアル記載以下だとERR_TIMEOUT<br /><br />
        /// </param>
        /// <param name="readFlag">読み出し有無</param>
        /// <param name="option">options</param>
        /// <returns>共有資源取得できず非busyの場合はERR_ABORT<br /><br />
        /// </returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode DirectIOEx(Byte[] cmd, ref Byte[] data, Int32 timeout, bool readFlag, Byte option)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // control printer
            try
            {
                // DirectIOExCore may replace data with a resized array, so on success the caller's
                // reference points at an array exactly as long as the byte count the library
                // reported.
                err = DirectIOExCore(cmd, ref data, timeout, readFlag, option);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機のコマンドの即時実行
        /// </summary>
        /// <param name="cmd">プリンタ固有コマンド格納用変数</param>
        /// <param name="data">読み込んだ文字列が表示される変数</param>
        /// <param name="timeout">プリンタが非busyになるまでのタイムアウト[msec]<br /><br />
        /// プリンタ側が共有資源待ちの時、マニュアル記載以下だとERR_TIMEOUT<br /><br />
        /// タイムアウト値が非busyまで、マニュアル記載以下だとERR_TIMEOUT<br /><br />
        /// </param>
        /// <param name="option">options</param>
        /// <returns>共有資源取得できず非busyの場合はERR_ABORT<br /><br />
        /// </returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode DirectIOEx(Byte[] cmd, out String data, Int32 timeout, Byte option)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;
            data = "";

            // control printer
            try
            {
                Int32 i = 0;
                // A 4096-byte buffer bounds the reply; DirectIOExCore shrinks it to the reported
                // length on success.
                UInt32 readLength = 4096;
                byte[] readData = new Byte[readLength];

                err = DirectIOExCore(cmd, ref readData, timeout, true, option);
                // The length is read after the call because readData may now be a new, shorter
                // array.
                readLength = (UInt32)readData.Length;
                if (err == ErrorCode.SUCCESS)
                {
                    byte[] retData = new byte[readLength];
                    // Copies byte by byte, turning each 0x02 into '_'; for example reply bytes
                    // 0x02 0x41 decode to "_A".
                    while (readLength-- > 0)
                    {
                        if (readData[i] == 0x02) readData[i] = (byte)'_';
                        retData[i] = readData[i];
                        i++;
                    }
                    // Encoding.ASCII turns bytes above 0x7F into '?', and NUL bytes within the
                    // reported length stay in the string as characters.
                    data = Encoding.ASCII.GetString(retData); /* Trimしていないデータ。*/
                }
            }
            catch
            {
                // 例外処理（なし）
                err = ErrorCode.ERR_ABORT;
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機のコマンドの即時実行
        /// </summary>
        /// <param name="cmd">プリンタ固有コマンド格納用変数</param>
        /// <param name="timeout">プリンタが非busyになるまでのタイムアウト[msec]<br /><br />
        /// プリンタ側が共有資源待ちの時、マニュアル記載以下だとERR_TIMEOUT<br /><br />
        /// タイムアウト値が非busyまで、マニュアル記載以下だとERR_TIMEOUT<br /><br />
        /// </param>
        /// <returns>共有資源取得できず非busyの場合はERR_ABORT<br /><br />
        /// </returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode DirectIOEx(Byte[] cmd, Int32 timeout)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // control printer
            try
            {
                // An empty read buffer makes DirectIOExCore pass a null read pointer with read
                // length 0, while readFlag is still sent as true.
                Byte[] readData = new Byte[0];
                err = DirectIOExCore(cmd, ref readData, timeout, true, 0);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機をリセット
        /// </summary>
        public ErrorCode ResetPrinter()
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // control printer
            try
            {
                err = (ErrorCode)DllLoad.Reset(sessionId);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>ステータスのコールバック承認 ライブラリに自分のフォームのメソッドがあることを教える </summary>
        public ErrorCode SetStatusBack()
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // Registration requires at least one StatusCallback subscriber; with none, ERR_PARAM
            // is returned and the library is not called.
            if (StatusCallback != null)
            {
                // The delegate wrapping CBFuncProc is kept in the static callback field so the
                // garbage collector cannot reclaim it while the library holds its function
                // pointer. Because the field is static, a later SetStatusBack from any instance
                // replaces it.
                callback = new FncCbStatus(CBFuncProc);

                if (callback != null)
                {
                    try
                    {
                        // The library then calls CBFuncProc, which casts each status to ASB and
                        // invokes StatusCallback synchronously on the thread the library calls
                        // from.
                        err = (ErrorCode)DllLoad.SetStatusBackFunction(sessionId, callback);
                    }
                    catch
                    {
                        // 例外処理（なし）
                    }
                }
            }
            else
                err = ErrorCode.ERR_PARAM;

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>ステータスのコールバック承認を解除する</summary>
        public ErrorCode CancelStatusBack()
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            try
            {
                err = (ErrorCode)DllLoad.CancelStatusBack(sessionId);
            }
            catch
            {
                // 例外処理（なし）
            }

            // The delegate is released only after the library confirms cancellation; on failure it
            // stays referenced because the library may still call it.
            if (err == ErrorCode.SUCCESS)
            {
                if (callback != null)
                    callback = null;
            }
            else
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機の電源OFF
        /// </summary>
        public ErrorCode PowerOff()
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            try
            {
                // sessionId is left unchanged after a power-off; only CloseMonPrinter resets it.
                err = (ErrorCode)DllLoad.PowerOff(sessionId);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷枚数カウンタ情報取得
        /// </summary>
        /// <remarks>
        /// マニュアルのAPIリファレンスの読み方で書かれているフローチャートを参照ください。<br /><br />
        /// （共通注意）お使いのプリンタの種類により取得することが可能か否かは異なります。あらかじめご確認の上、本機能のご利用をお願い<br />
        /// いたします。<br />
        /// </remarks>
        /// <param name="index">取得対象カウンタ名</param>
        /// <param name="type">カウント保存先の種類</param>
        /// <param name="data">印刷枚数</param>
        /// <returns>未実装のカウンタの場合はERR_NOT_SUPPORT</returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode GetCounter(CounterIndex index, bool type, out Int32 data)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;
            data = 0;

            try
            {
                // When type is true, 128 is added to the index: ROLL_FEED_LINES (20) is sent as
                // 148 and OPERATION_TIME (70) as 198. When type is false, the enum value is sent
                // unchanged.
                err = (ErrorCode)DllLoad.GetCounter(sessionId, type ? (UInt16)((Int32)index + 128) : (UInt16)index, ref data);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷枚数カウンタ情報取得
        /// </summary>
        /// <remarks>
        /// マニュアルのAPIリファレンスの読み方で書かれているフローチャートを参照ください。<br /><br />
        /// （共通注意）お使いのプリンタの種類により取得することが可能か否かは異なります。あらかじめご確認の上、本機能のご利用をお願い<br />
        /// いたします。<br />
        /// </remarks>
        /// <param name="index">取得対象カウンタ名</param>
        /// <param name="data">印刷枚数</param>
        /// <returns>未実装のカウンタの場合はERR_NOT_SUPPORT</returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode GetCounter(Byte index, out Int32 data)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;
            data = 0;

            try
            {
                // Raw index for counters not listed in CounterIndex; the byte widens to ushort, so
                // it is limited to 0-255 and gets no 128 offset.
                err = (ErrorCode)DllLoad.GetCounter(sessionId, index, ref data);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷枚数カウンタ情報リセット
        /// </summary>
        /// <remarks>
        /// マニュアルのAPIリファレンスの読み方で書かれているフローチャートを参照ください。<br />
        /// （共通注意事項）リセットにより、カウンタの値を失う機能もあります。<br /><br />
        /// お使いのプリンタの種類によりリセットすることが可能か否かは異なります。あらかじめご確認の上、本機能のご利用をお願いいたします。<br />
        /// </remarks>
        /// <param name="index">リセット対象カウンタ名</param>
        /// <returns>未実装のカウンタ制御の場合はERR_NOT_SUPPORT</returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode ResetCounter(CounterIndex index)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            try
            {
                // Unlike GetCounter, this overload has no type flag, so only the plain enum value
                // (20, 21 or 70) is sent.
                err = (ErrorCode)DllLoad.ResetCounter(sessionId, (UInt16)index);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷枚数カウンタ情報リセット
        /// </summary>
        /// <remarks>
        /// マニュアルのAPIリファレンスの読み方で書かれているフローチャートを参照ください。<br />
        /// （共通注意事項）リセットにより、カウンタの値を失う機能もあります。<br /><br />
        /// お使いのプリンタの種類によりリセットすることが可能か否かは異なります。あらかじめご確認の上、本機能のご利用をお願いいたします。<br />
        /// </remarks>
        /// <param name="index">リセット対象カウンタ名</param>
        /// <returns>未実装のカウンタ制御の場合はERR_NOT_SUPPORT</returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode ResetCounter(Byte index)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            try
            {
                // Mirrors GetCounter(Byte): the raw index is passed without any offset.
                err = (ErrorCode)DllLoad.ResetCounter(sessionId, index);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 端末タイプを取得する
        /// </summary>
        /// <remarks>
        /// マニュアルのAPIリファレンスの読み方で書かれているフローチャートを参照ください。
        /// </remarks>
        /// <param name="typeId">端末機種判別番号（SII用）</param>
        /// <param name="font">文字種インターフェース判別番号</param>
        /// <param name="exrom">セットする拡張ROM種類判別番号</param>
        /// <param name="special">特殊ドライバ用判別番号</param>
        /// <returns>端末タイプが不明の場合はERR_TYPE</returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode GetType(out Byte typeId, out Byte font, out Byte exrom, out Byte special)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;
            // The outs are zeroed first so they are defined even if the native call throws; they
            // are then passed by ref for the library to fill.
            typeId = 0;
            font = 0;
            exrom = 0;
            special = 0;

            try
            {
                err = (ErrorCode)DllLoad.GetType(sessionId, ref typeId, ref font, ref exrom, ref special);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機から情報を取得
        /// </summary>
        /// <remarks>
        /// プリンタのデバイスID/タイプID/ROMID等の取得 <br /><br />
        /// (「GetType関数」含む、プリンタ能力値を取得する線)<br />
        /// </remarks>
        /// <param name="id">プリンタの情報取得のキー</param>
        /// <param name="data">取得した情報の格納場所</param>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode GetPrnCapability(Byte id, out Byte[] data)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;
            data = new Byte[0];
            // bSize is both the capacity sent in and the count returned; as a byte it cannot
            // exceed 255, which fixes the buffer size.
            Byte bSize = 255;
            byte[] retData = new Byte[bSize];
            // Pinned so native code can write at retData's address without the collector moving
            // it; the finally releases the pin on every path after this point.
            GCHandle h = GCHandle.Alloc(retData, GCHandleType.Pinned);

            try
            {
                err = (ErrorCode)DllLoad.GetPrnCapability(sessionId, id, ref bSize, h.AddrOfPinnedObject());
                if (err == ErrorCode.SUCCESS)
                {
                    // Copies only the reported count, using bSize as the loop counter: a returned
                    // bSize of 8 yields an 8-byte array holding retData's first 8 bytes.
                    data = new Byte[bSize];
                    for (int i = 0; bSize-- > 0; i++)
                    {
                        data[i] = retData[i];
                    }
                }
            }
            catch
            {
                // 例外処理（なし）
            }
            finally
            {
                h.Free(); // ピン留め解除
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機から情報を取得
        /// </summary>
        /// <remarks>
        /// プリンタのデバイスID/タイプID/ROMID等の取得 <br /><br />
        /// (「GetType関数」含む、プリンタ能力値を取得する線)<br />
        /// </remarks>
        /// <param name="id">プリンタの情報取得のキー</param>
        /// <param name="data">取得した情報の格納場所</param>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode GetPrnCapability(Byte id, out String data)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;
            data = "";
            byte bSize = 255;
            byte[] retData = new Byte[bSize];
            GCHandle h = GCHandle.Alloc(retData, GCHandleType.Pinned);

            try
            {
                err = (ErrorCode)DllLoad.GetPrnCapability(sessionId, id, ref bSize, h.AddrOfPinnedObject());
                if (err == ErrorCode.SUCCESS)
                {
                    // Same copy as the byte overload, then ASCII-decoded without trimming, so any
                    // NUL or space bytes within the reported count remain in the string.
                    byte[] tempData = new Byte[bSize];
                    for (int i = 0; bSize-- > 0; i++)
                    {
                        tempData[i] = retData[i];
                    }
                    // Trimしていないデータ
                    data = Encoding.ASCII.GetString(tempData);
                }
            }
            catch
            {
                // 例外処理（なし）
            }
            finally
            {
                h.Free(); // ピン留め解除
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機で使用するファイルを、印刷機に送信
        /// </summary>
        /// <param name="fileName">送信するファイルがあるファイル名(フルパスで指定してください　例1：C:\Temp\Test.txt  ※ Windows系　/  例2 /Temp/Test.txt　※ UNIX系) </param>
        /// <remarks>ファイルの種類と、転送方法の関係は「6.ファイルからプロファイルに取り込みたい場合」を参照ください</remarks>
        /// <returns>ERR_NOT_SUPPORT</returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        public ErrorCode SendDataFile(String fileName)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // control printer
            try
            {
                // The path is passed to the library as a UTF-16 string through CharSet.Unicode; it
                // is not opened or checked here.
                err = (ErrorCode)DllLoad.SendDataFileW(sessionId, fileName);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// プリンタの直接動作API
        /// </summary>
        /// <param name="cmdName">プリンタのコマンド名</param>
        /// <param name="readType">受信データのビット判定文字（バイト毎を連続して記載、半角10文字までチェック対象可能<br />(Ex)"00000111" 先頭5バイトまでは捨てて6から8バイト目までのビットのOn,Offで判断する</param>
        /// <param name="data">読込データを受ける変数</param>
        /// <param name="timeout">プリンタのタイムアウト情報</param>
        /// <param name="readFlag">読み出し有無</param>
        /// <remarks>印刷機による</remarks>
        public ErrorCode DirectSendRead(String cmdName, String readType, ref byte[] data, Int32 timeout, bool readFlag)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            try
            {
                // DirectSendReadCore may replace data with an array trimmed to the reported length
                // when it succeeds.
                err = DirectSendReadCore(cmdName, readType, ref data, timeout, readFlag);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// プリンタの直接動作API
        /// </summary>
        /// <param name="cmdName">プリンタのコマンド名</param>
        /// <param name="readType">受信データのビット判定文字（バイト毎を連続して記載、半角10文字までチェック対象可能<br />(Ex)"00000111" 先頭5バイトまでは捨てて6から8バイト目までのビットのOn,Offで判断する</param>
        /// <param name="data">読込データを受ける変数</param>
        /// <param name="timeout">プリンタのタイムアウト情報</param>
        /// <remarks>印刷機による</remarks>
        public ErrorCode DirectSendRead(String cmdName, String readType, out String data, Int32 timeout)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;
            data = "";

            try
            {
                Int32 i = 0;
                // 4096 bytes bound the reply; DirectSendReadCore shrinks tempData to the reported
                // length on success.
                UInt32 readLength = 4096;
                byte[] tempData = new Byte[readLength];

                err = DirectSendReadCore(cmdName, readType, ref tempData, timeout, true);
                readLength = (UInt32)tempData.Length;
                if (err == ErrorCode.SUCCESS)
                {
                    // A successful zero-length reply yields an empty string instead of decoding an
                    // empty array.
                    if (readLength != 0)
                    {
                        byte[] retData = new byte[readLength];
                        while (readLength-- > 0)
                        {
                            // As in the DirectIOEx string overload, each 0x02 becomes '_' and the
                            // decoded text is left untrimmed.
                            if (tempData[i] == 0x02) tempData[i] = (byte)'_';
                            retData[i] = tempData[i];
                            i++;
                        }
                        // Trimしていないデータ
                        data = Encoding.ASCII.GetString(retData);
                    }
                    else
                        data = "";
                }
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// プリンタの直接動作API
        /// </summary>
        /// <param name="cmdName">プリンタのコマンド名</param>
        /// <param name="readType">受信データのビット判定文字（バイト毎を連続して記載、半角10文字までチェック対象可能<br />(Ex)"00000111" 先頭5バイトまでは捨てて6から8バイト目までのビットのOn,Offで判断する</param>
        /// <param name="timeout">プリンタのタイムアウト情報</param>
        /// <remarks>印刷機による</remarks>
        public ErrorCode DirectSendRead(String cmdName, String readType, Int32 timeout)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            try
            {
                // An empty buffer makes DirectSendReadCore pass a null read pointer and length 0,
                // with readFlag true.
                byte[] data = new Byte[0];
                err = DirectSendReadCore(cmdName, readType, ref data, timeout, true);
            }
            catch
            {
                // 例外処理（なし）
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// デバイス情報を取得
        /// </summary>
        /// <param name="devmode">Printerドライバハンドル</param>
        /// <param name="id">取得したいデータの種類</param>
        /// <param name="data">読み込んだデータ配列</param>
        /// <param name="size">配列サイズ</param>
        /// <remarks>GetPrnCapability関数と同等</remarks>
        /// <seealso cref="PrinterId">Printer種別</seealso>
        public ErrorCode GetProperty(IntPtr devmode, Byte id, byte[] data, ref uint size)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // data is pinned even when empty, but its address is passed only for a non-empty
            // array; otherwise a null pointer goes in.
            GCHandle h = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                if (data.Length != 0)
                {
                    // size is forwarded by ref, so the caller receives whatever value the library
                    // writes back into it.
                    err = (ErrorCode)DllLoad.GetProperty(sessionId, devmode, id, h.AddrOfPinnedObject(), ref size);
                }
                else
                {
                    err = (ErrorCode)DllLoad.GetProperty(sessionId, devmode, id, IntPtr.Zero, ref size);
                }
            }
            catch
            {
                // 例外処理（なし）
            }
            finally
            {
                h.Free(); // ピン留め解除
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// デバイス情報を設定
        /// </summary>
        /// <remarks>デバイスにある情報を変更する</remarks>
        public ErrorCode SetProperty(IntPtr devmode, Byte id, byte[] data, UInt32 size)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            GCHandle h = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                if (data.Length != 0)
                {
                    // size is a by-value parameter here, so any value the library writes back
                    // through this ref is discarded when the method returns.
                    err = (ErrorCode)DllLoad.SetProperty(sessionId, devmode, id, h.AddrOfPinnedObject(), ref size);
                }
                else
                {
                    err = (ErrorCode)DllLoad.SetProperty(sessionId, devmode, id, IntPtr.Zero, ref size);
                }
            }
            catch
            {
                // 例外処理（なし）
            }
            finally
            {
                h.Free(); // ピン留め解除
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// 印刷機のコマンドの即時実行
        /// </summary>
        /// <param name="writeData">プリンタ固有コマンド格納用変数</param>
        /// <param name="readData">読み込みたい場合に設定情報が入る変数</param>
        /// <param name="timeout">プリンタが非busyになるまでのタイムアウト[msec]<br /><br />
        /// プリンタ側が共有資源待ちの時、マニュアル記載以下だとERR_TIMEOUT<br /><br />
        /// タイムアウト値が非busyまで、マニュアル記載以下だとERR_TIMEOUT<br /><br />
        /// </param>
        /// <param name="readFlag">読み出し有無</param>
        /// <param name="option">options</param>
        /// <returns>共有資源取得できず非busyの場合はERR_ABORT<br /><br />
        /// </returns>
        /// <seealso cref="ErrorCode">使用可能な機能か判断するエラー値</seealso>
        private ErrorCode DirectIOExCore(Byte[] writeData, ref Byte[] readData, Int32 timeout, bool readFlag, Byte option)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // Both buffers stay pinned for the whole call. The handles refer to the original
            // arrays, so the frees in finally release those even after Array.Resize replaces
            // readData.
            GCHandle hr = GCHandle.Alloc(readData, GCHandleType.Pinned);
            GCHandle hw = GCHandle.Alloc(writeData, GCHandleType.Pinned);

            try
            {
                // The read array's length is the capacity offered to the library, and readLength
                // comes back as the count actually read.
                uint readLength = (uint)readData.Length;
                // Each empty array is sent as a null pointer, which gives four combinations; the
                // write length is always the real writeData length (0 when empty).
                if (readLength == 0 && writeData.Length == 0)
                {
                    err = (ErrorCode)DllLoad.DirectIOEx(sessionId, (uint)writeData.Length, IntPtr.Zero, ref readLength, IntPtr.Zero, (uint)timeout, readFlag, option);
                }
                else if (readLength == 0)
                {
                    err = (ErrorCode)DllLoad.DirectIOEx(sessionId, (uint)writeData.Length, hw.AddrOfPinnedObject(), ref readLength, IntPtr.Zero, (uint)timeout, readFlag, option);
                }
                else if (writeData.Length == 0)
                {
                    err = (ErrorCode)DllLoad.DirectIOEx(sessionId, (uint)writeData.Length, IntPtr.Zero, ref readLength, hr.AddrOfPinnedObject(), (uint)timeout, readFlag, option);
                }
                else
                {
                    err = (ErrorCode)DllLoad.DirectIOEx(sessionId, (uint)writeData.Length, hw.AddrOfPinnedObject(), ref readLength, hr.AddrOfPinnedObject(), (uint)timeout, readFlag, option);
                }
                if (err == ErrorCode.SUCCESS)
                {
                    // Array.Resize allocates a new array of readLength bytes and copies the common
                    // prefix, so a 4096-byte buffer with 12 reported bytes comes back as 12 bytes.
                    // It runs only on success, so a failed call leaves the caller's array
                    // unchanged.
                    Array.Resize<byte>(ref readData, (int)readLength);
                }
            }
            catch
            {
                // 例外処理（なし）
            }
            finally
            {
                hw.Free();
                hr.Free(); // ピン留め解除
            }

            // Failures are recorded here, and the public wrapper then stores the same code again.
            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }

        /// <summary>
        /// プリンタの直接動作API
        /// </summary>
        /// <param name="commandName">プリンタのコマンド名</param>
        /// <param name="readType">受信データのビット判定文字（バイト毎を連続して記載、半角10文字までチェック対象可能<br />(Ex)"00000111" 先頭5バイトまでは捨てて6から8バイト目までのビットのOn,Offで判断する</param>
        /// <param name="readData">読込データを受ける変数</param>
        /// <param name="timeout">プリンタのタイムアウト情報</param>
        /// <param name="readFlag">読み出し有無</param>
        /// <remarks>印刷機による</remarks>
        private ErrorCode DirectSendReadCore(string commandName, string readType, ref byte[] readData, int timeout, bool readFlag)
        {
            ErrorCode err = ErrorCode.ERR_ABORT;

            // Only the read buffer needs pinning; the runtime marshals the command name and
            // readType strings as UTF-16.
            GCHandle h = GCHandle.Alloc(readData, GCHandleType.Pinned);
            try
            {
                uint readLength = (uint)readData.Length;
                // An empty buffer is sent as a null pointer with length 0.
                if (readLength == 0)
                {
                    err = (ErrorCode)DllLoad.DirectSendReadW(sessionId, commandName, readType, ref readLength, IntPtr.Zero, (uint)timeout, readFlag);
                }
                else
                {
                    err = (ErrorCode)DllLoad.DirectSendReadW(sessionId, commandName, readType, ref readLength, h.AddrOfPinnedObject(), (uint)timeout, readFlag);
                }
                if (err == ErrorCode.SUCCESS)
                {
                    // On success readData is replaced by an array of the reported length, as in
                    // DirectIOExCore.
                    Array.Resize<byte>(ref readData, (int)readLength);
                }
            }
            catch
            {
                // 例外処理（なし）
            }
            finally
            {
                h.Free(); // ピン留め解除
            }

            if (err != ErrorCode.SUCCESS)
                lastError = err;

            return err;
        }
        #endregion

    }
}
