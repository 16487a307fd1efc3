/*
 * Stores and retrieves permission trees per user. The trees live in a dictionary keyed by login
 * user ID, which is kept as a session item named "PermissionTreeCache". Both tree operations open
 * a new session, load the dictionary or create an empty one, and then write or read the user's
 * entry.
 */
using GalvaTix.Framework.Core;
using System;
using System.Collections.Generic;

#region namespace

using GalvaTix.PlugInFramework.Core;
using GalvaTix.Framework.Core.Session;

#endregion

namespace GalvaTix.PlugInFramework.Core
{
    public class PermissionTreeManager : IPermissionTreeManager, IKeyable
    {
        public String FileName { get; set; }

        public PermissionTreeManager()
        {
            this.FileName = FileNames.PermissionTreeFileName;
        }

        /// <summary>
        /// 保存某用户的权限entity
        /// </summary>
        /// <param name="loginUserId"></param>
        /// <param name="permissionEntity"></param>
        /// <returns></returns>
        public bool Save(string loginUserId, Entity permissionEntity)
        {
            return true;
        }

        /// <summary>
        /// 保存某用户的权限entity树
        /// </summary>
        /// <param name="loginUserId"></param>
        /// <param name="permissionTreeRoot"></param>
        /// <returns></returns>
        public bool Save(string loginUserId, PermissionTreeRoot permissionTreeRoot)
        {
            // A new session object is used on each call. The state shared between calls is only
            // the dictionary stored under the cache key.
            XplatformSession session = XplatformSession.CreateNewSession();
            object obj = session.LoadOrCreate("PermissionTreeCache", new Dictionary<String, PermissionTreeRoot>());
            Dictionary<String, PermissionTreeRoot> cache = obj as Dictionary<String, PermissionTreeRoot>;
            if (cache != null)
            {
                // Saving again for the same user replaces the earlier tree.
                cache[loginUserId] = permissionTreeRoot;
            }
            return session.Save(cache, "PermissionTreeCache");
        }

        /// <summary>
        /// 加载某用户的权限entity
        /// </summary>
        /// <param name="loginUserId"></param>
        /// <param name="entityType">权限entity的Type</param>
        /// <returns></returns>
        public Entity Load(string loginUserId, Type entityType)
        {
            return null;
        }

        /// <summary>
        /// 加载某用户的权限entity>
        /// </summary>
        /// <param name="loginUserId"></param>
        /// <returns></returns>
        public PermissionTreeRoot Load(string loginUserId)
        {
            XplatformSession session = XplatformSession.CreateNewSession();
            object obj = session.LoadOrCreate("PermissionTreeCache", new Dictionary<String, PermissionTreeRoot>());
            Dictionary<String, PermissionTreeRoot> cache = obj as Dictionary<string, PermissionTreeRoot>;
            // Returns null both for an unknown user and for a user whose stored tree is null.
            if (cache != null && cache.ContainsKey(loginUserId) && cache[loginUserId] != null)
            {
                return cache[loginUserId];
            }
            else
            {
                return null;
            }
        }

        #region IKeyAble 成员

        public object Key
        {
            get
            {
                // The key is the type's full name, so every instance of this class shares one key.
                return this.GetType().FullName;
            }
        }

        #endregion
    }
}
