/*
 * Checks for a hardware protection key through the imported dongle library and a native
 * driver-check function. DriverCheck turns the driver check into a message. OpenDog opens the key
 * matching a serial number and product name, stores its number, type and model in the public
 * fields, and closes it. DogStateCheck and CheckDog call OpenDog first and then read files from
 * one directory on the key, either building a status message or parsing the client count into
 * mClientCount and mDogExist, which ClientCount and DogExist expose. All state is static and
 * shared, and each library call's result is read from LastError into mRetCode straight after the
 * call.
 */
using System;
using System.Text;
using RC_GRANDDOGLib;
using System.Runtime.InteropServices;   

namespace WinCloudMusic
{
    /// <summary>
    /// 加密狗类
    /// </summary>
    public static class SoftDog
    {
        //权限软件加密狗序列号
        private const uint SERIALNUMBER = 15990;
        //产品名称
        private const string PRODUCTNAME = "GrandDog";
        //打开加密狗类型，本地优先
        private const uint RC_OPEN_FIRST_IN_LOCAL = 1;
        //打开加密狗类型，下一个本地
        private const uint RC_OPEN_NEXT_IN_LOCAL = 2;
        //打开加密狗类型，局域网中
        private const uint RC_OPEN_IN_LAN = 3;
        //打开加密狗类型，本地优先
        private const uint RC_OPEN_LOCAL_FIRST = 4;
        //打开加密狗类型，局域网优先
        private const uint RC_OPEN_LAN_FIRST = 5;
        //密码类型（用户级）
        private const byte RC_PASSWORDTYPE_USER = 0x01;
        //密码类型（开发商级）
        private const byte RC_PASSWORDTYPE_DEVELOPER = 0x02;
        //加密狗类型（本地）
        private const byte RC_DOGTYPE_LOCAL = 0x01;
        //加密狗类型（网络）
        private const byte RC_DOGTYPE_NET = 0x02;
        //文件类型（数据）
        private const byte RC_TYPEFILE_DATA = 0x01;
        //文件类型（参数）
        private const byte RC_TYPEFILE_LICENSE = 0x02;
        //文件类型（算法）
        private const byte RC_TYPEFILE_ALGORITHMS = 0x03;
        //对称算法 （AES）密钥
        private const byte RC_KEY_AES = 0x01;
        //非对称算法（RSA）签名密钥
        private const byte RC_KEY_SIGN = 0x02;
        //目录Id
        private const ushort DIRID = 16128;
        //权限文件ID
        private const ushort LICENSE_FILEID = 1;
        //客户端计数文件ID
        private const ushort CLIENTCOUNT_FILEID = 2;
        //客户端列表文件ID
        private const ushort DIRLIST_FILEID = 3;
        //打开狗句柄对象
        static GrandDogClass gdcDog = new GrandDogClass();
        //调用动态库后的返回值
        private static int mRetCode = 0;
        //加密狗句柄
        private static object mDogHandle = null;
        //存储加密狗编号
        public static object objDogCurrentNo;
        //存储加密狗类型
        public static object objDogType;
        //存储加密狗型号
        public static object objDogModel;
        //客户端计数
        private static int mClientCount = 0;
        //加密狗是否存在
        private static bool mDogExist = false;

        //加密狗驱动检测函数
        [DllImport("GrandDogSetup.dll", CharSet = CharSet.Auto)]
        public static extern uint CheckVersion(bool bShowMessageBox, out short piUsbVerStatus, out short piParVerStatus);

        //驱动状态检测
        public static string DriverCheck()
        {
            string sRetMessage = null;
            try
            {
                short USBState, ParallelState;
                // Only the return code is used; the USB and parallel status outputs are not read
                // afterwards.
                uint uiRetVal = CheckVersion(true, out USBState, out ParallelState);
                if (uiRetVal == 0) //GDSETUP_IDYES
                {
                    sRetMessage = "加密狗驱动程序检测正常。";
                }
                else
                {
                    // The code is shown in upper-case hex, e.g. 255 becomes "0xFF".
                    sRetMessage = "加密狗驱动程序检测错误。(错误号：0x" + Convert.ToString(uiRetVal, 16).ToUpper() + ")";
                }
            }
            catch (System.Exception ex)
            {
                // Failures such as the native DLL not loading surface as exceptions here and are
                // turned into a message instead of propagating.
                sRetMessage = "加密狗驱动程序检测出错。\n" + "错误信息： " + ex.Message;
            }
            return sRetMessage;
        }
        //打开加密狗
        public static bool OpenDog()
        {
            bool rt = false;
            // When a handle is already held, CheckDog tests it, and success skips the reopen
            // below.
            if (mDogHandle != null)
            {
                gdcDog.CheckDog(mDogHandle);
                mRetCode = (int)gdcDog.LastError;
                if (mRetCode == 0)
                {
                    rt = true;
                }
            }
            if (rt == false)
            {
                // Opens the first matching key found locally. Success or failure, the handle is
                // closed and cleared afterwards, so each later call starts with a fresh open.
                gdcDog.OpenDog(RC_OPEN_FIRST_IN_LOCAL, SERIALNUMBER, PRODUCTNAME, ref mDogHandle);
                mRetCode = (int)gdcDog.LastError;
                if (mRetCode == 0)
                {
                    gdcDog.GetDogInfo(mDogHandle, ref objDogCurrentNo, ref objDogType, ref objDogModel);
                    gdcDog.CloseDog(mDogHandle);
                    mDogHandle = null;
                    rt = true;
                }
                else
                {
                    gdcDog.CloseDog(mDogHandle);
                    mDogHandle = null;
                }
            }
            return rt;
        }

        //检测加密狗状态
        public static string DogStateCheck()
        {
            string reMsg;
            // The three reads must succeed in turn; the first nonzero LastError selects the same
            // no-licence message.
            if (OpenDog() == true) //打开加密狗
            {
                // Declared as object to match the ref parameter that ReadFile takes.
                object cliCountReadBuf = new byte[7];
                //读取加密狗里客户端列表文件里面数据
                gdcDog.ReadFile(mDogHandle, DIRID, DIRLIST_FILEID, 0, 7, ref cliCountReadBuf);
                mRetCode = (int)gdcDog.LastError;
                if (mRetCode == 0)
                {
                    gdcDog.ReadFile(mDogHandle, DIRID, CLIENTCOUNT_FILEID, 0, 3, ref cliCountReadBuf);
                    mRetCode = (int)gdcDog.LastError;
                    if (mRetCode == 0)
                    {
                        gdcDog.ReadFile(mDogHandle, DIRID, DIRLIST_FILEID, 0, 7, ref cliCountReadBuf);
                        mRetCode = (int)gdcDog.LastError;
                        if (mRetCode == 0)
                        {
                            reMsg = "加密狗正常。";
                        }
                        else
                        {
                            reMsg = "此加密狗不带酒水软件使用授权。";
                        }
                    }
                    else
                    {
                        reMsg = "此加密狗不带酒水软件使用授权。";
                    }
                }
                else
                {
                    reMsg = "此加密狗不带酒水软件使用授权。";
                }
            }
            else
            {
                reMsg = "打开加密狗出错，未检测到加密狗或加密狗驱动程序未正确安装。";
            }
            return reMsg;
        }

        //客户端计数检测
        public static void CheckDog()
        {
            if (OpenDog() == true) //打开加密狗
            {
                //存储读加密狗文件数据
                object cliCountReadBuf = new byte[3];
                //读取客户端数量
                mDogExist = true;
                // mDogExist is already true at this point; if this read fails, mClientCount keeps
                // whatever value it had before.
                gdcDog.ReadFile(mDogHandle, DIRID, CLIENTCOUNT_FILEID, 0, 3, ref cliCountReadBuf);
                mRetCode = (int)gdcDog.LastError;
                if (mRetCode == 0)
                {
                    // The three bytes are decoded as ASCII, e.g. 0x30 0x32 0x35 gives "025" and a
                    // count of 25; text that is not a number makes TryParse set mClientCount to 0.
                    string resultStr = Encoding.ASCII.GetString((byte[])cliCountReadBuf);
                    int.TryParse(resultStr, out mClientCount);
                }
            }
            else
            {
                // With no key opened, both values are reset, so DogExist and ClientCount report no
                // key and no clients.
                mDogExist = false;
                mClientCount = 0;
            }
        }
        /// <summary>
        /// 获取客户端计数
        /// </summary>
        public static int ClientCount
        {
            // Stays 0 until CheckDog has read a count successfully.
            get { return mClientCount; }
        }

        /// <summary>
        /// 加密狗是否存在
        /// </summary>
        public static bool DogExist
        {
            get { return mDogExist; }
        }


    }
}
