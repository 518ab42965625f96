namespace DradaLix.Models
{
    /// <summary>
    /// Role of an account on the server, identified by its name.
    /// </summary>
    public class RoleModel
    {
        /// <summary>
        /// The association's role, required for the association's login.
        /// </summary>
        public static readonly RoleModel ZCHOK = new RoleModel { Name = "ZCHOK" };

        public string Name { get; set; }
    }
}
