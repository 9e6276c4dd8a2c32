// Stand-in for the product's server (SimpleVC4WS2): UserMngSvc.asmx, login, session and accounts.
using System;
using System.Collections.Generic;
using Evrinia.K12EM.Model;
using TorsaRen.Extend;

namespace SimpleVC4WS2
{
    public class UserMngSvc : SvcBase
    {
        /// <summary>
        /// Opens a session (its cookie goes with the answer); a wrong login id or password is a fault.
        /// </summary>
        public EnLoginResult Login(string loginId, string password, EnClientAppInfo clientAppInfo)
        {
            Account account = Data.Accounts.Find(x => x.User.LoginId == loginId && x.Password == (password ?? ""));
            if (account == null) throw new Exception("用户名或密码错误");
            Logout();
            SessionId = Guid.NewGuid().ToString("N");
            Server.Sessions[SessionId] = account.User.AutoId;
            return new EnLoginResult { User = account.User };
        }

        public void Logout()
        {
            if (SessionId != null) Server.Sessions.Remove(SessionId);
        }

        public EnServiceInfo GetServiceInfo()
        {
            return new EnServiceInfo { ServerTime = DateTime.Now };
        }

        public string GetUserName(string loginId)
        {
            Account account = Data.Accounts.Find(x => x.User.LoginId == loginId);
            return account == null ? null : account.User.Name;
        }

        /// <summary>
        /// Adds an account with an empty password, to be changed after the first login.
        /// </summary>
        public KeyText<EnEMUser> UserRegister(EnEMUser user, EnClientAppInfo clientAppInfo)
        {
            if (string.IsNullOrEmpty(user.LoginId)) return new KeyText<EnEMUser>(null, "登录名不可为空");
            if (Data.Accounts.Exists(x => x.User.LoginId == user.LoginId)) return new KeyText<EnEMUser>(null, "登录名已被使用: " + user.LoginId);
            user.AutoId = NewId();
            Data.Accounts.Add(new Account { User = user, Password = "" });
            return new KeyText<EnEMUser>(user);
        }

        public KeyText<bool> ModifyUserInfo(EnEMUserInfoModifyRequest value)
        {
            Account.User.Name = value.Name;
            Account.User.CustomerName = value.CustomerName;
            Account.User.Phone = value.Phone;
            Account.User.Email = value.Email;
            return Result(null);
        }

        public KeyText<bool> ModifyUserPassword(string oldValue, string newValue)
        {
            if (Account.Password != (oldValue ?? "")) return Result("原密码错误");
            Account.Password = newValue ?? "";
            return Result(null);
        }

        public KeyText<List<ViewEMUser>> QueryUser(string where)
        {
            List<ViewEMUser> users = new List<ViewEMUser>();
            foreach (Account account in Data.Accounts)
                if (Match(account.User, where)) users.Add(new ViewEMUser(account.User));
            return new KeyText<List<ViewEMUser>>(users);
        }

        public KeyText<bool> AnswerTSMessage(EnEMTSMessage value)
        {
            Data.Messages.RemoveAll(x => x.AutoId == value.AutoId);
            Data.Messages.Add(value);
            return Result(null);
        }

        public void WriteVCSolutionBizLog(int userEventId, long solutionId, bool isSuccessfulEvent, string eventContent)
        {
            Data.BizLogs.Add(new BizLogItem { UserId = UserId, UserEventId = userEventId, SolutionId = solutionId, IsSuccessfulEvent = isSuccessfulEvent, EventContent = eventContent, Time = DateTime.Now });
        }
    }
}
