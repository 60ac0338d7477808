/*
 * Permission flags that are combined bitwise; each is a distinct power of two, so public_profile |
 * email is 9.
 */
using System;

namespace Lorrorio.Facebook
{
    [FlagsAttribute]
    public enum FBPermissions
    {
        none = 0,
        public_profile = 1,
        publish_actions = 2,
        user_friends = 4,
        email = 8,
        basic_info = 16,
    }
}
