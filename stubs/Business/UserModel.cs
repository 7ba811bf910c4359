// Stand-in for the maker's framework user model (GALREVAN.Framework.Business).
using System;

namespace GALREVAN.Framework.Business;

public class UserModel
{
    public Guid UserId { get; set; }
    public Guid ApplicationId { get; set; }
}
