using System;

namespace Nodes.Asset.Model
{
    /// <summary>
    /// UserObj 用户对象类
    /// </summary>
    public class UserObj
    {
        /// <summary>
        /// Every field starts as an empty string, so an unset property reads as empty rather than
        /// null. The setters do no checks, so null can still be assigned.
        /// </summary>
        private string _userCode = string.Empty;
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserCode
        {
            get { return _userCode; }
            set { _userCode = value; }
        }

        private string _userName = string.Empty;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _password = string.Empty;
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private string _rName = string.Empty;
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RName
        {
            get { return _rName; }
            set { _rName = value; }
        }

        private string _phone = string.Empty;
        /// <summary>
        /// 电话
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        private string _email = string.Empty;
        /// <summary>
        /// 邮件
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Holds the department code. The name is stored separately in DepName, and nothing here
        /// keeps the two in step.
        /// </summary>
        private string _department = string.Empty;
        /// <summary>
        /// 部门编号
        /// </summary>
        public string Department
        {
            get { return _department; }
            set { _department = value; }
        }

        private string _rank = string.Empty;
        /// <summary>
        /// 职务
        /// </summary>
        public string Rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private string _depName = string.Empty;
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DepName
        {
            get { return _depName; }
            set { _depName = value; }
        }

        /// <summary>
        /// Kept as text, with no date parsing or format check, so any string is accepted.
        /// </summary>
        private string _modifiedDate = string.Empty;
        /// <summary>
        /// 修改日期
        /// </summary>
        public string ModifiedDate
        {
            get { return _modifiedDate; }
            set { _modifiedDate = value; }
        }
    }
}
