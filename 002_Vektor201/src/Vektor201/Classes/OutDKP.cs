namespace Vektor201
{
    /// <summary>
    /// Класс описывающий параметры выходов ДКП
    /// </summary>
    public class OutDKP
    {
        #region Переменные, свойства
        /// <summary>
        /// Выход ДКП1
        /// </summary>
        public bool Out1 { get; set; }

        /// <summary>
        /// Выход ДКП2
        /// </summary>
        public bool Out2 { get; set; }

        /// <summary>
        /// Выход ДКП3
        /// </summary>
        public bool Out3 { get; set; }
        #endregion

        #region Методы

        /// <summary>
        /// Turns all three outputs on. A new OutDKP has them false until this is called.
        /// </summary>
        public void SetDefault()
        {
            Out1 = true;
            Out2 = true;
            Out3 = true;
        }
        #endregion
    }
}
