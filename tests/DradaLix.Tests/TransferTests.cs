using System;
using System.Linq;
using DradaLix.Models;
using Newtonsoft.Json;
using Xunit;

namespace DradaLix.Tests
{
    public class TransferTests
    {
        [Fact]
        public void PasswordSurvivesTheQueryStringOfTheRequest()
        {
            UserModel user = new UserModel { Account = "zvaz", Password = "valaska 7/ZV&data=x" };
            // HttpUtils puts the escaped password after "&val=", followed by the data parameter.
            Uri uri = new Uri(string.Format("http://127.0.0.1:5080/download.aspx?id={0}&val={1}&data=login", user.Account, user.UriEscapedPassword));
            string val = uri.Query.TrimStart('?').Split('&').Single(x => x.StartsWith("val=")).Substring(4);
            Assert.Equal(user.Password, Uri.UnescapeDataString(val));
        }

        [Fact]
        public void LoginAnswerHasTheZchokRoleOnlyWhenTheServerListsIt()
        {
            LoginResponseModel zvaz = JsonConvert.DeserializeObject<LoginResponseModel>("{\"Message\":{\"Success\":true,\"Text\":\"\"},\"Roles\":[{\"Name\":\"CHOVATEL\"},{\"Name\":\"ZCHOK\"}]}");
            LoginResponseModel chovatel = JsonConvert.DeserializeObject<LoginResponseModel>("{\"Message\":{\"Success\":true,\"Text\":\"\"},\"Roles\":[{\"Name\":\"CHOVATEL\"}]}");
            Assert.Contains(RoleModel.ZCHOK, zvaz.Roles, new RoleModelEqualityComparer());
            Assert.DoesNotContain(RoleModel.ZCHOK, chovatel.Roles, new RoleModelEqualityComparer());
        }
    }
}
