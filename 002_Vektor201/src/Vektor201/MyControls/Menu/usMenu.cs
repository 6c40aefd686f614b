/*
 * Makes a collapsible menu: clicking the button panel animates the control between 100×30 and
 * 300×450 with a timer, which reveals the usListItems below it. Clicks on list items are forwarded
 * through ClickItem. ClickButtonMenu picks the direction from the current height, while
 * HideMenuPanel always closes. Each timer tick grows or shrinks both dimensions until both are
 * clamped at their limit, and then the timer stops. GetListItemsForMenu builds the standard item
 * list for the caller to pass to DrawForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;
using Vektor201.MyControls.ListItems;

namespace Vektor201.MyControls.Menu
{
    public partial class usMenu : UserControl
    {
        public delegate void ClickItemD(ItemForMenu item);
        public event ClickItemD ClickItem;
        /// <summary>
        /// Ticks clamp to these exact values, so a fully closed menu has Height equal to
        /// heightMenuButtomMin, which is what ClickButtonMenu checks.
        /// </summary>
        int heightMenuButtomMin = 30;//высота кнопки
        int heightMenuButtomMax = 450;
        int widthMenuButtomMin = 100;
        int widthMenuButtomMax = 300;

        //Переменные дял анимации
        bool flagStopAnimationMenuHeight = false; //флаг для остановки анимации по высоте
        /// <summary>
        /// Height and width reach their limits on different ticks, so each has its own flag, and
        /// the timer stops only when both are set.
        /// </summary>
        bool flagStopAnimationMenuWidth = false; //флаг для остановки анимации по ширине
        //Open - отображаем, Close - скрываем
        EnOpenClose flagMenuAction = EnOpenClose.Open;

        public usMenu()
        {
            InitializeComponent();
            BackColor = StaticData.ColorsProgramm.ActivationContent;
            usMenuListItems.ClickItem += UsMenuListItems_ClickItem;
        }

        public void DrawForm(List<ItemForMenu> listValue)
        {
            usMenuListItems.DrawForm(listValue);
        }

        private void UsMenuListItems_ClickItem(ItemForMenu item)
        {
            ClickItem?.Invoke(item);
        }

        private void panelButtonMenu_Click(object sender, EventArgs e)
        {
            // Takes focus so that key presses go to this control.
            Focus();
            ClickButtonMenu();
        }

        /// <summary>
        /// Opening from 100×30 takes 11 ticks: height reaches 470 and is clamped to 450. Width
        /// reaches 310 and is clamped to 300 on tick 7. On later ticks it is pushed to 330 and
        /// clamped back. Closing mirrors this.
        /// </summary>
        private void timerMenu_Tick(object sender, EventArgs e)
        {
            //плавно раскрываем
            if (flagMenuAction == EnOpenClose.Open)
            {
                Height = Height + 40;
                if (Height >= heightMenuButtomMax)
                {
                    //если высота больше максимума - останавилваем изменения
                    Height = heightMenuButtomMax;
                    flagStopAnimationMenuHeight = true;
                }

                Width = Width + 30;
                if (Width >= widthMenuButtomMax)
                {
                    //если ширина больше максимума - останавилваем изменения
                    Width = widthMenuButtomMax;
                    flagStopAnimationMenuWidth = true;
                }
            }
            else
            {
                Height = Height - 40;
                if (Height <= heightMenuButtomMin)
                {
                    //если высота меньше минимума - останавилваем изменения
                    Height = heightMenuButtomMin;
                    flagStopAnimationMenuHeight = true;
                }

                Width = Width - 30;
                if (Width <= widthMenuButtomMin)
                {
                    //если ширина меньше минимума - останавилваем изменения
                    Width = widthMenuButtomMin;
                    flagStopAnimationMenuWidth = true;
                }
            }
            //обнулаяем флаги плавности анимации
            if ((flagStopAnimationMenuHeight == true) && (flagStopAnimationMenuWidth == true))
            {
                // Resets the flags before stopping so the next run starts clean.
                flagStopAnimationMenuHeight = false;
                flagStopAnimationMenuWidth = false;

                timerMenu.Stop();
            }
        }

        public void ClickButtonMenu()
        {
            // Refreshes the rows before animating so their names and Enabled state are current.
            usMenuListItems.UpdateItems();
            //Если панелька закрыта открываем.
            if (Height == heightMenuButtomMin)
            {
                flagMenuAction = EnOpenClose.Open;
            }
            else
            {
                flagMenuAction = EnOpenClose.Close;
            }

            // A click in mid-animation may leave one flag set. Clearing both makes the timer run
            // until both dimensions clamp again.
            flagStopAnimationMenuHeight = false;
            flagStopAnimationMenuWidth = false;

            timerMenu.Start();
        }

        /// <summary>
        /// Always closes. On a menu that is already closed, a single tick clamps both dimensions
        /// and stops the timer.
        /// </summary>
        public void HideMenuPanel()
        {
            flagMenuAction = EnOpenClose.Close;
            flagStopAnimationMenuHeight = false;
            flagStopAnimationMenuWidth = false;

            timerMenu.Start();
        }

        public EnOpenClose CheckOpenMenu()
        {
            return flagMenuAction;
        }

        public List<ItemForMenu> GetListItemsForMenu()
        {
            // Seven entries in fixed order, each named by its enum's GetDescription and sharing
            // the same image. Because usListItems adds them in reverse, ReadConfig ends up at the
            // top.
            List<ItemForMenu> list = new List<ItemForMenu>()
            {
                new ItemForMenu()
                {
                    NameItem = EnTypeItemsMenu.ReadConfig.GetDescription(),
                    ValueItem = EnTypeItemsMenu.ReadConfig,
                    ImageItem = Properties.Resources.events
                },
                new ItemForMenu()
                {
                    NameItem = EnTypeItemsMenu.WriteConfig.GetDescription(),
                    ValueItem = EnTypeItemsMenu.WriteConfig,
                    ImageItem = Properties.Resources.events
                },
                new ItemForMenu()
                {
                    NameItem = EnTypeItemsMenu.LoadConfig.GetDescription(),
                    ValueItem = EnTypeItemsMenu.LoadConfig,
                    ImageItem = Properties.Resources.events
                },
                new ItemForMenu()
                {
                    NameItem = EnTypeItemsMenu.SaveConfig.GetDescription(),
                    ValueItem = EnTypeItemsMenu.SaveConfig,
                    ImageItem = Properties.Resources.events
                },
                new ItemForMenu()
                {
                    NameItem = EnTypeItemsMenu.SetDateTime.GetDescription(),
                    ValueItem = EnTypeItemsMenu.SetDateTime,
                    ImageItem = Properties.Resources.events
                },
                new ItemForMenu()
                {
                    NameItem = EnTypeItemsMenu.Journal.GetDescription(),
                    ValueItem = EnTypeItemsMenu.Journal,
                    ImageItem = Properties.Resources.events
                },
                new ItemForMenu()
                {
                    NameItem = EnTypeItemsMenu.State.GetDescription(),
                    ValueItem = EnTypeItemsMenu.State,
                    ImageItem = Properties.Resources.events
                }
            };
            return list;
        }

        private void panelButtonMenu_Paint(object sender, PaintEventArgs e)
        {

        }

        private void usMenu_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
