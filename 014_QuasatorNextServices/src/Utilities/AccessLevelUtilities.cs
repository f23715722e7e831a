using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using Cake.Enums;
using Domain.Dto.Security;

namespace Quasator.Next.Services.Utilities
{
    /// <summary>
    /// Utility methods for building user-specific QUASATOR access dictionaries.
    /// Keeps logic decoupled from controllers.
    /// </summary>
    public static class AccessLevelUtilities
    {
        /// <summary>
        /// Builds a dictionary of module access levels for an QUASATOR user based on their internal code.
        /// Evaluates whether the user is directly assigned to any QUASATOR security rule.
        /// </summary>
        /// <param name="userInternalCode">QUASATOR user internal code</param>
        /// <param name="rolesWithRules">Materialized list of roles with their attached rules</param>
        /// <returns>Dictionary modId -> AccessLevelType</returns>
        public static Dictionary<int, AccessLevelType> BuildModuleAccessDictionaryForQUASATORUser(
            int userInternalCode,
            IEnumerable<RoleRule> rolesWithRules)
        {
            // A code of zero or less, or a null sequence, yields an empty dictionary rather than
            // an exception.
            var dict = new Dictionary<int, AccessLevelType>();
            if (userInternalCode <= 0 || rolesWithRules == null)
            {
                return dict;
            }

            foreach (var roleWithRule in rolesWithRules)
            {
                // Roles with a null or empty user list never grant access here.
                if (roleWithRule.QUASATORUsers != null && roleWithRule.QUASATORUsers.Any())
                {
                    var userAssigned = roleWithRule.QUASATORUsers.Contains(userInternalCode);
                    if (userAssigned)
                    {
                        // When several assigned roles target the same module, the last one
                        // enumerated wins.
                        dict[roleWithRule.ModuleId] = roleWithRule.AccessLevel;
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Builds a dictionary of module access levels for a specific user based on user name and roles.
        /// </summary>
        /// <param name="userName">User name to evaluate</param>
        /// <param name="rolesWithRules">List of roles with their attached rules</param>
        /// <returns>Dictionary of module access levels by user</returns>
        public static Dictionary<int, AccessLevelType> BuildModuleAccessDictionary(
            string userName, 
            IEnumerable<RoleRule> rolesWithRules,
            Dictionary<string, HashSet<Tuple<string, string>>> activeDirectoryRulesCache)
        {
            var dict = new Dictionary<int, AccessLevelType>();
            if (string.IsNullOrWhiteSpace(userName) || rolesWithRules == null)
            {
                return dict;
            }

            // Build a set of possible username variants (DOMAIN\\user, user, SAM without domain)
            var userNameVariants = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            userNameVariants.Add(userName);
            // Add version without domain prefix if present
            string simpleName = userName;
            if (userName.Contains("\\"))
            {
                // For example, "CORP\jdoe" gives simpleName "jdoe". With more than one separator
                // only the second segment is taken, so "A\B\C" gives "B".
                var parts = userName.Split('\\');
                if (parts.Length > 1)
                {
                    simpleName = parts[1];
                    userNameVariants.Add(simpleName);
                }
            }
            else
            {
                // Here simpleName equals userName, which is already in the set, so this add
                // changes nothing.
                userNameVariants.Add(simpleName);
            }

            // Check each role and its rules
            foreach (var role in rolesWithRules)
            {
                bool userHasAccess = false;
                // A role with null or no rules never grants access, whatever its level.
                if (role.Rules != null && role.Rules.Count > 0)
                {
                    foreach (var rule in role.Rules)
                    {
                        try
                        {
                            // Check if rule is for a user
                            if (rule.RuleType == (int)ActiveDirectoryRules.User)
                            {
                                // Compare against any of the username variants
                                if (!string.IsNullOrEmpty(rule.RuleName) && userNameVariants.Contains(rule.RuleName))
                                {
                                    userHasAccess = true;
                                    break;
                                }

                                // If the rule is just a simple username and matches the simpleName, treat as match
                                if (!string.IsNullOrEmpty(rule.RuleName)
                                    && rule.RuleName.IndexOf('\\') < 0
                                    && string.Equals(rule.RuleName, simpleName, StringComparison.OrdinalIgnoreCase))
                                {
                                    userHasAccess = true;
                                    break;
                                }
                            }

                            // Check if rule is for an Active Directory group
                            if (rule.RuleType == (int)ActiveDirectoryRules.Group
                                && activeDirectoryRulesCache != null
                                && activeDirectoryRulesCache.TryGetValue(rule.RuleName, out var cachedUsers))
                            {
                                // Check if any variant matches any cached user tuple
                                foreach (var tuple in cachedUsers)
                                {
                                    if (!string.IsNullOrEmpty(tuple.Item1) && userNameVariants.Contains(tuple.Item1))
                                    {
                                        userHasAccess = true;
                                        break;
                                    }
                                    
                                    // Fallback: if cached user contains '\\', compare just the last part (username)
                                    if (!string.IsNullOrEmpty(tuple.Item1) && tuple.Item1.Contains('\\'))
                                    {
                                        // For example, a cached "CORP\jdoe" reduces to "jdoe" and
                                        // is then compared with simpleName.
                                        var cachedSimple = tuple.Item1.Split('\\').Last();
                                        if (string.Equals(cachedSimple, simpleName, StringComparison.OrdinalIgnoreCase))
                                        {
                                            userHasAccess = true;
                                            break;
                                        }
                                    }
                                }
                                if (userHasAccess)
                                {
                                    // Once one group grants access, no further rules of this role
                                    // are checked.
                                    break;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Assign role access level if user has access
                    if (userHasAccess)
                    {
                        // When several granting roles share a module, the last role enumerated
                        // wins.
                        dict[role.ModuleId] = role.AccessLevel;
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Pre-loads all Active Directory users from security roles into a dictionary (cache)
        /// </summary>
        /// <param name="rolesWithRules">Roles with their rules</param>
        /// <returns>Dictionary mapping AD group names to tuples of resolved usernames and original rule names</returns>
        public static Dictionary<string, HashSet<Tuple<string, string>>> Test_GetAllADUserFromSecurityRoles(
            IEnumerable<RoleRule> rolesWithRules)
        {
            var adUsers = new Dictionary<string, HashSet<Tuple<string, string>>>(); // Group/Rule -> Set of Tuples (username, originalGroupName)

            if (rolesWithRules != null)
            {
                var groupSet = new HashSet<Tuple<string, string>>();

                // Create domain context once for efficiency
                using (var context = new PrincipalContext(ContextType.Domain))
                {
                    // Iterate through all roles and their rules
                    foreach (var role in rolesWithRules)
                    {
                        if (role.Rules?.Count > 0)
                        {
                            foreach (var rule in role.Rules)
                            {
                                // Resolved names are skipped on later roles. Names that do not
                                // resolve to a group are never stored, so they are looked up again
                                // each time they appear.
                                if (!adUsers.ContainsKey(rule.RuleName))
                                {
                                    groupSet = new HashSet<Tuple<string, string>>();
                                    using (var principal = GroupPrincipal.FindByIdentity(context, rule.RuleName))
                                    {
                                        if (principal != null && principal is GroupPrincipal groupPrincipal)
                                        {
                                            // With recursive set, members of nested groups are
                                            // included, and non-user members are filtered out
                                            // below.
                                            PrincipalSearchResult<Principal> members = groupPrincipal.GetMembers(recursive: true);
                                            foreach (Principal member in members)
                                            {
                                                if (member is UserPrincipal userPrincipal)
                                                {
                                                    // Get domain name from context first, then fallback to DN
                                                    var domainName = context.Name ?? ExtractDomainFromDN(member.DistinguishedName);
                                                    // Resolve username with domain prefix if available: DOMAIN\\username
                                                    var samAccountName = !string.IsNullOrEmpty(domainName)
                                                        ? $"{domainName}\\{userPrincipal.SamAccountName}"
                                                        : userPrincipal.SamAccountName;
                                                    groupSet.Add(new Tuple<string, string>(samAccountName, rule.RuleName));

                                                    // Also add the DistinguishedName as a candidate tuple to improve matching
                                                    // from AD-connected callers
                                                    if (!string.IsNullOrEmpty(member.DistinguishedName))
                                                    {
                                                        // Each user is stored twice, once as the DOMAIN\sam
                                                        // form and once as the DN, and both are tagged with
                                                        // the same group rule name.
                                                        groupSet.Add(new Tuple<string, string>(member.DistinguishedName, rule.RuleName));
                                                    }
                                                }
                                            }
                                            // A group with no user members still gets an empty
                                            // set, so it is not looked up again.
                                            adUsers[rule.RuleName] = groupSet;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return adUsers;
        }

        /// <summary>
        /// Extracts domain name from Active Directory distinguished name
        /// </summary>
        /// <param name="distinguishedName">AD distinguished name (e.g., "CN=User,OU=Users,DC=domain,DC=local")</param>
        /// <returns>Domain name in uppercase (e.g., "DOMAIN") or empty string if not found</returns>
        private static string ExtractDomainFromDN(string distinguishedName)
        {
            if (string.IsNullOrWhiteSpace(distinguishedName))
            {
                return string.Empty;
            }

            try
            {
                // Extract DC components from DN
                var dcComponents = distinguishedName.Split(',')
                    .Where(part => part.Trim().StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                    .Select(part => part.Substring(3).Trim()) // Remove "DC=" prefix
                    .ToList();

                // Only the first DC is used, so "CN=U,DC=corp,DC=local" yields "CORP" and not
                // "CORP.LOCAL".
                if (dcComponents.Count > 0)
                {
                    // Typically the first DC is the domain name
                    return dcComponents[0].ToUpperInvariant();
                }
            }
            catch
            {
                // Ignore parsing errors
            }

            // A name with no DC parts, or one that fails to parse, gives an empty string, and the
            // caller then keeps the bare SAM name.
            return string.Empty;
        }
    }
}
