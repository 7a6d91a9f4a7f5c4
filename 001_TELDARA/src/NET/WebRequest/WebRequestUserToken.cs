/*
 * Holds a host address, port, user ID and password as a serializable value object. The full
 * constructor fills all four; the empty one leaves them at null and zero, to be set through the
 * properties.
 */
using System;

namespace TELDARA.NET.WebRequest
{
     /// <summary>
     /// Formatter-based serializers copy every private field of a type marked this way, the
     /// password included.
     /// </summary>
     [Serializable]
     public class WebRequestUserToken
     {
         private string ip;
         private int port;
         private string userID;
         private string password;

         public WebRequestUserToken(string ip, int port, string userID, string password)
         {
             this.ip = ip;
             this.port = port;
             this.userID = userID;
             this.password = password;
         }

         public WebRequestUserToken()
         {
         }

         public string Ip
         {
             get
             {
                 return ip;
             }

             set
             {
                 ip = value;
             }
         }

         public int Port
         {
             get
             {
                 return port;
             }

             set
             {
                 port = value;
             }
         }

         public string UserID
         {
             get
             {
                 return userID;
             }

             set
             {
                 userID = value;
             }
         }

         public string Password
         {
             get
             {
                 return password;
             }

             set
             {
                 password = value;
             }
         }   
     }
}
