using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalneBex
{
    [Serializable]
    public class GrafPoint
    {
        /// <summary>
        /// Usado para definir a formatacao do eixo X
        /// </summary>
        public String FormatX;

        /// <summary>
        /// Valor de X usado no grafico
        /// </summary>
        public object ValueX;

        /// <summary>
        /// Valor de X apenas para ordenação. Ex: Dia=1, Obs: Ordenar por este campo!
        /// </summary>
        public object XOrder;

        /// <summary>
        /// Valor de Y usado
        /// </summary>
        public Decimal ValueY;

        /// <summary>
        /// Menor valor capturado de Y
        /// </summary>
        public Decimal MinValueY;

        /// <summary>
        /// Maior valor capturado de Y
        /// </summary>
        public Decimal MaxValueY;

        /// <summary>
        /// Media de Y com os valores capturados
        /// </summary>
        public Decimal AverageValueY;

        /// <summary>
        /// Ponto no grafico (Usado para efeitos de highlight e tooltip)
        /// </summary>
        public Point Point = new Point(0, 0);

        public GrafPoint()
        {
            ValueX = 0;
            ValueY = 0;
        }

        public GrafPoint(object valueX, object xOrder, String formatX, Decimal valueY, Decimal minValueY, Decimal maxValueY, Decimal averageValueY)
        {
            ValueX = valueX; // Exibido no eixo X de acordo com a formatacao "FormatX"
            XOrder = xOrder; // Usado apenas para ordenar o grafico de acordo co este valor
            ValueY = valueY;
            MinValueY = minValueY; // Exibido em tooltip no grafico
            MaxValueY = maxValueY; // Exibido em tooltip no grafico
            AverageValueY = averageValueY; // Exibido em tooltip no grafico
            FormatX = formatX; // (dd/MM/yyyy, dd/MM, dd) de acordo com a formatacao do eixo X
        }
    }
}
