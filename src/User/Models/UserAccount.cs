/*
 * Holds the user id, which the preferences controller fills from a stored GUID string.
 */
using System;
using UnityEngine;

namespace User.Models
{
    [Serializable]
    public struct UserAccount
    {
        [SerializeField] public readonly string UserId;
        
        public UserAccount(string userId)
        {
            UserId = userId;
        }
    }
}
