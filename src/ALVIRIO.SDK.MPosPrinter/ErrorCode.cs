namespace ALVIRIO.SDK.MPosPrinter
{
    /// <summary>端末種別を定義するenum型</summary>
    public enum OpenType
    {
        /// <summary>印刷機能のみを持つモデルを示す</summary>
        TYPE_PRINTER = 2,
    }

    /// <summary>印刷機デバイスの種別を判別するキー</summary>
    public enum PrinterId
    {
        /// <summary>端末IDを表示する番号</summary>
        DEVICE_ID = 1,
        /// <summary>端末タイプIDを表示する番号</summary>
        TYPE_ID = 2,
        /// <summary>メインFW格納のFlashROM種類を判別するID</summary>
        ROM_ID = 3,
        /// <summary>メインFW版数を示すキー</summary>
        FW_MAIN_VERION = 65,
        /// <summary>製造メーカ名を求めるキー</summary>
        VENDOR_NAME = 66,
        /// <summary>製造機種名を求めるキー</summary>
        MODEL_NAME = 67,
        /// <summary>ブートFW版数を示すキー</summary>
        FW_BOOT_VERION = 97,
        /// <summary>BootFWチェックサムを表示する番号</summary>
        FW_BOOT_CHECKSUM = 98,
        /// <summary>MainFWチェックサムを表示する番号</summary>
        FW_MAIN_CHECKSUM = 99,
        /// <summary>FWチェックサムを表示する番号</summary>
        FW_CHECKSUM = 100,
    }

    /// <summary>カウンターの番号を表すenum型</summary>
    public enum CounterIndex
    {
        /// <summary>ロールペーパー印字行数</summary>
        ROLL_FEED_LINES = 20,
        /// <summary>ロールペーパーヘッド累積加熱回数</summary>
        ROLL_HEAD_CHARGE = 21,
        /// <summary>プリンタ稼働時間</summary>
        OPERATION_TIME = 70,
    }

    /// <summary>エラーコードを表す</summary>
    public enum ErrorCode
    {
        /// <summary>成功</summary>
        SUCCESS = 0,
        /// <summary>端末種別不正</summary>
        ERR_TYPE = -10,                 
        /// <summary>OpenMonが成功済</summary>
        ERR_OPENED = -20,               
        /// <summary>プリンタが選択されていない</summary>
        ERR_NO_PRINTER = -30,
        /// <summary>電源断等で端末ハンドルが無効になった</summary>
        ERR_NO_TARGET = -40,            
        /// <summary>メモリ不足</summary>
        ERR_NO_MEMORY = -50,            
        /// <summary>その他システムコールエラー</summary>
        ERR_HANDLE = -60,               
        /// <summary>タイムアウト</summary>
        ERR_TIMEOUT = -70,              
        /// <summary>他アプリがIO権限を保有中</summary>
        ERR_ACCESS = -80,               
        /// <summary>パラメータ不正</summary>
        ERR_PARAM = -90,                
        /// <summary>指定機能サポート外</summary>
        ERR_NOT_SUPPORT = -100,         
        /// <summary>応答なし。</summary>
        ERR_OFFLINE = -110,             
        /// <summary>SII端末でない（未使用）</summary>
        ERR_NOT_ALVIRIO = -120,
        /// <summary>印刷完了通知未設定</summary>
        ERR_WITHOUT_CB = -130,
        /// <summary>読み取りバッファオーバーフロー</summary>
        ERR_BUFFER_OVER_FLOW = -140, 
        /// <summary>指定の機能がドライバー登録されていない</summary>
        ERR_REGISTRY = -150,
        /// <summary>指定の機能が有効ではない</summary>
        ERR_ENABLE = -160,          
        /// <summary>ディスク上の空き容量不足</summary>
        ERR_DISK_FULL = -170,       
        /// <summary>記憶スキャナ画像が存在しない</summary>
        ERR_NO_IMAGE = -180,        
        /// <summary>スキャニング範囲に重複領域有り</summary>
        ERR_ENTRY_OVER = -190,      
        /// <summary>スキャニングの設定不正</summary>
        ERR_CROPAREAID = -200,      
        /// <summary>同一名のファイルが存在する</summary>
        ERR_EXIST = -210,           
        /// <summary>ファイルが見つからない</summary>
        ERR_NOT_FOUND = -220,
        /// <summary>プロファイル指定画像を読込めない</summary>
        ERR_IMAGE_FILEOPEN = -230,  
        /// <summary>知らない形式の画像</summary>
        ERR_IMAGE_UNKNOWNFORMAT = -240, 
        /// <summary>画像読み込みに失敗</summary>
        ERR_IMAGE_FAILED = -250,    
        /// <summary>大きすぎる画像に対しWorkAreaが小さい</summary>
        ERR_WORKAREA_NO_MEMORY = -260,  
        /// <summary>知らない形式の画像</summary>
        ERR_WORKAREA_UNKNOWNFORMAT = -270,  
        /// <summary>ラスター展開失敗</summary>
        ERR_WORKAREA_FAILED = -280,         
        /// <summary>ファイルを読み込めない</summary>
        ERR_IMAGE_FILEREAD = -290,          
        /// <summary>給紙検出信号の OFF エラー</summary>
        ERR_PAPERINSERT_TIMEOUT = -300,
        /// <summary>印刷機能処理で直接、機能関数が処理されたことを示しています。</summary>
        ERR_EXEC_FUNCTION = -310,          
        /// <summary>一文字印字中にBusySetで起動された</summary>
        ERR_EXEC_MICR = -320,
        /// <summary>他プロセスが既に実行中</summary>
        ERR_EXEC_SCAN = -330,       
        /// <summary>PH デバイスが閉塞状態</summary>
        ERR_PH_NOT_EXIST = -340,    
        /// <summary>SS デバイスが閉塞状態</summary>
        ERR_SS_NOT_EXIST = -340,    
        /// <summary>追加JOBエントリエラー　不良領域の存在</summary>
        ERR_SPL_NOT_EXIST = -350,   
        /// <summary>スプール保留中</summary>
        ERR_SPL_PAUSED = -370,      
        /// <summary>スレッド起動調停ファイル更新に失敗</summary>
        ERR_RESET = -400,           
        /// <summary>スレッド作成失敗</summary>
        ERR_THREAD = -420,          
        /// <summary>キャンセルが返答エラーで成功</summary>
        ERR_ABORT = -430,
        /// <summary>一文字判読エラー</summary>
        ERR_MICR = -440,            
        /// <summary>スキャンエラー　原稿枚数不正</summary>
        ERR_SCAN = -450,            
        /// <summary>文字列長が１行長を超える</summary>
        ERR_LINE_OVERFLOW = -460,   
        /// <summary>Function not executed</summary>
        ERR_NOT_EXEC = -470,

        /// <summary>共有資源に不許可</summary>
        ERR_LOCKED = -1000,        
        /// <summary>共有資源を解放できない</summary>
        ERR_UNLOCKED = -1010,       
        /// <summary>外部より入力されたデータ不正</summary>
        ERR_INVALID_DATA = -1020,       
        /// <summary>データ読み込みエラー</summary>
        ERR_READ_FAULT = -1030,         
        /// <summary>データ書き込みエラー</summary>
        ERR_WRITE_FAULT = -1040,     
        /// <summary>外部からキャンセルされた（SetAbort等）</summary>
        ERR_CANCELLED = -1050,
        /// <summary>プリンタが印刷中で排他状態</summary>
        ERR_PRINTER_HAS_JOBS_QUEUED = -1060,
        /// <summary>未知のデバイスポート</summary>
        ERR_UNKNOWN_PORT = -1070,       
        /// <summary>プリンタが使用不能状態</summary>
        ERR_INVALID_PRINTER_STATE = -1080,  
        /// <summary>動作環境不正</summary>
        ERR_BAD_ENVIRONMENT = -1090,    
        /// <summary>指定の機能はサポートされていない</summary>
        ERR_UNKNOWN_FEATURE = -1100,
        /// <summary>プリンタ未接続</summary>
        ERR_NOT_READY = -1110,   
    }
    
}
