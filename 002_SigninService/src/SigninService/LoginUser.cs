/*
 * Holds a user name, an IP string and a heartbeat time as plain settable properties.
 */
using System;

namespace SigninService
{
    public class LoginUser
    {
        public LoginUser()
        {
        }


        public string UserName { get; set; }

        public string IP { get; set; }

        public DateTime HeartbeatTime { get; set; }

    }
}
