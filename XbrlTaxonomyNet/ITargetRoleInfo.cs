namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Элемент с ролью ссылки.
    /// </summary>
    public interface ITargetRoleInfo
    {
        /// <summary>
        /// Роль
        /// </summary>
        string Role { get; }
    }
}
