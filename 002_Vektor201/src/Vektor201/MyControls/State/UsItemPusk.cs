using System;
using System.Windows.Forms;

namespace Vektor201.MyControls.State
{
    public partial class UsItemPusk : UserControl
    {
         /// <summary>
        /// Текущее устройство
        /// </summary>
        public Device CurrentDevice { get; set; }

        /// <summary>
        /// Текущие состояния устройства
        /// </summary>
        public StateDevicePusk DeviceState { get; set; }

        /// <summary>
        /// Поле, которе устанвливается если данное устрйоство было прочтено
        /// </summary>
        public bool IsRead { get; set; }

        /// <summary>
        /// Поле, которе устанвливается если данное устрйоство было выбранно
        /// </summary>
        public bool Select { get; set; }

        /// <summary>
        /// Возвращает текст идентификации
        /// </summary>
        public string TextNumber { get { return this.labNumber.Text; } }
        /// <summary>
        /// These return the label text as displayed, not the underlying state values.
        /// </summary>
        public string TextLine1 { get { return this.labOm.Text; } }
        public string TextLine2 { get { return this.labOm2.Text; } }

        /// <summary>
        /// Конструктор класса 
        /// </summary>
        public UsItemPusk(Device device)
        {
            InitializeComponent();
            // Must follow InitializeComponent because it recolours the labels. The item starts
            // unselected and in the content colour.
            DeActivationItem();
            CurrentDevice = device;
            this.DeviceState = new StateDevicePusk(CurrentDevice);
            // With error true only the number label is written, so both value labels keep their
            // designer text "Н/Д" until the first good read.
            DrawItem(true);
        }

        /// <summary>
        /// Метод обновляет состояние устрйоства
        /// </summary>
        /// <param name="dataItem">Данные состояния устройства</param>
        /// <param name="error">Маркер на ошибке</param>
        public void UpdateItemMSR(byte[] dataItem, int line, bool error)
        {
            // On error the stored state keeps its previous values and the value labels keep their
            // last text. Only the number label is rewritten.
            if (error == false)
            {
                this.DeviceState.SetMSR(dataItem,line);
            }
            DrawItem(error);
        }

        /// <summary>
        /// Метод отрисовывает элемент
        /// </summary>
        public void DrawItem(bool error)
        {
            this.labNumber.Text = "№" + CurrentDevice.NumberDevice.ToString() + " (" + Device.StaticDevice.ConvertTypeToName(CurrentDevice.Type) + ")";
            if (error == false)
            {
                // A pair whose two values are both zero is shown as "Н/Д" rather than as zero
                // readings. Each line is judged on its own.
                if (this.DeviceState.V1 == 0 && this.DeviceState.A1 == 0)
                {
                    this.labOm.Text = $"Н/Д";
                }else
                    this.labOm.Text = $"{DeviceState.V1} В.; {DeviceState.A1} Ом.; ";
                if (this.DeviceState.V2 == 0 && this.DeviceState.A2 == 0)
                {
                    this.labOm2.Text = $"Н/Д"; return;
                }
                this.labOm2.Text = $"{DeviceState.V2} В.; {DeviceState.A2} Ом.; ";
            }
        }

        /// <summary>
        /// Метод активирует данный элемент управления
        /// </summary>
        public void ActivationItem()
        {
            this.Select = true;
            this.BackColor = StaticData.ColorsProgramm.ActivationCaption;
            this.labNumber.BackColor = StaticData.ColorsProgramm.ActivationCaption;
            this.labOm.BackColor = StaticData.ColorsProgramm.ActivationCaption;
            this.labOm2.BackColor = StaticData.ColorsProgramm.ActivationCaption;
        }

        /// <summary>
        /// Метод дективирует данный элемент управления
        /// </summary>
        public void DeActivationItem()
        {
            this.Select = false;
            this.BackColor = StaticData.ColorsProgramm.ActivationContent;
            this.labNumber.BackColor = StaticData.ColorsProgramm.ActivationContent;
            this.labOm.BackColor = StaticData.ColorsProgramm.ActivationContent;
            this.labOm2.BackColor = StaticData.ColorsProgramm.ActivationContent;
        }
    }
}
