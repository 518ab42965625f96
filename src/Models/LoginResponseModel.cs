using System.Collections.Generic;

namespace DradaLix.Models
{
    /// <summary>
    /// Server answer to a login: the result and the roles of the account.
    /// </summary>
    public class LoginResponseModel
    {
        public ResponseMessageModel Message { get; set; }
        public List<RoleModel> Roles { get; set; }
    }
}
