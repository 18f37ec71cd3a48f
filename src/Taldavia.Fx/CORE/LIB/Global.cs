/*
 * Holds process-wide static state: log constants, the database connection string, the signed-in
 * session values and this machine's IPv4 address. Nothing here is synchronized, so a value one
 * caller sets is seen by every later call in the process.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Taldavia.Fx.CORE.LIB
{
    public static class Global
    {
        public const int LOG_LVL_1 = 1;
        public const int LOG_LVL_5 = 5;
        public const string LOG_START_STR = "[START]";
        public const string LOG_ERROR_STR = "[ERROR]";

        //DB 접속 문자열 : 환경변수 TALDAVIA_DB, 없으면 이 장비의 MariaDB (database taldavia)
        public static string DB_CONN_STR = Environment.GetEnvironmentVariable("TALDAVIA_DB")
            ?? "Server=localhost;Database=taldavia;User ID=taldavia;Password=taldavia";

        public static class TaldaviaInfo
        {
            //로그인 후 호출자가 설정
            public static class session
            {
                /// <summary>
                /// Empty until a caller assigns it; Program sets it from Environment.UserName and
                /// tests overwrite it per case, so it holds whatever was set last.
                /// </summary>
                public static string userid = "";
                public static string AUTH_KEY = "";
            }

            public static class DEV
            {
                //이 장비의 IPv4 주소 (없으면 loopback)
                public static readonly string LOCAL_IP = (NetworkInterface.GetAllNetworkInterfaces()
                    .Where(ni => ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .SelectMany(ni => ni.GetIPProperties().UnicastAddresses)
                    .Select(ua => ua.Address)
                    .FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork) ?? IPAddress.Loopback).ToString();
            }
        }
    }
}
