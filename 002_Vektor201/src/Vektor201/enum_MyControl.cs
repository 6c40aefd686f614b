/*
 * Defines the menu commands with their display text in Description attributes, an open or close
 * state, a configuration source of file or device, a menu item model and a mutable boolean
 * wrapper.
 */
using System.ComponentModel;

namespace Vektor201
{
    /// <summary>
    /// Пункты меню (описание - текст пункта)
    /// </summary>
    public enum EnTypeItemsMenu
    {
        [Description("Считать конфигурацию")] ReadConfig,
        [Description("Записать конфигурацию")] WriteConfig,
        [Description("Загрузить конфигурацию из файла")] LoadConfig,
        [Description("Сохранить конфигурацию в файл")] SaveConfig,
        [Description("Установить время компьютера")] SetDateTime,
        [Description("Журнал событий")] Journal,
        [Description("Состояние")] State,
        [Description("Прошивка прибора")] WriteSoft
    }

    /// <summary>
    /// Открыть / закрыть
    /// </summary>
    public enum EnOpenClose
    {
        Open,
        Close
    }

    /// <summary>
    /// Источник конфигурации
    /// </summary>
    public enum enSourceConfig
    {
        File,
        Pribor
    }

    /// <summary>
    /// Bundles a menu entry's text, command, image and enabled state.
    /// </summary>
    public class ItemForMenu
    {
        public string NameItem { get; set; }
        public EnTypeItemsMenu ValueItem { get; set; }
        public System.Drawing.Image ImageItem { get; set; }
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// As a class, one MyBool can be held in several places, so a flag set through one reference is
    /// seen through all of them, as with the items kept in the StaticData load list.
    /// </summary>
    public class MyBool
    {
        public bool flag { get; set; }
    }
}
