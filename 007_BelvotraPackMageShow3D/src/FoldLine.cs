/*
 * Stores a fold line, its maximum angle and a list of phase angles, and turns an animation
 * progress value into an angle. The phase angles are parsed from text and then interpolated
 * linearly, so SetFoldAngle must be called before GetCurrentAngle.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.PackMage.Show3D
{
    /// <summary>
    /// 折叠线类
    /// </summary>
    public struct FoldLine
    {
        /// <summary>
        /// 折叠用的线
        /// </summary>
        public Vertex2D[] Line;
        /// <summary>
        /// 最大折叠角度
        /// </summary>
        public float MaxAngle;
        /// <summary>
        /// 各阶段角度，用于记录各阶段角度
        /// </summary>
        public float[] PhaseAngle;

        /// <summary>
        /// 设置折叠角度，通过字符串
        /// </summary>
        /// <param name="input">字符串，各角度用 “ | ”隔开</param>
        public void SetFoldAngle(String input)
        {
            try
            {
                input = input.Replace(" ", "");
                // An input of only spaces gives one phase angle of 0, because a new float array is
                // zero-filled.
                if (input == "")
                    this.PhaseAngle = new float[1];
                else if (input.IndexOf("|") == -1)
                    this.PhaseAngle = new float[] { Convert.ToSingle(input) };
                else
                {
                    string[] angs = input.Split('|');
                    this.PhaseAngle = new float[angs.Length];
                    for (int i = 0; i < angs.Length; i++)
                        this.PhaseAngle[i] = Convert.ToSingle(angs[i]);
                }
            }
            catch
            {
                // Any parse failure, and a null input, which fails in Replace, is rethrown as this
                // ArgumentException.
                throw new ArgumentException("折角的设置有错！");
            }
        }

        /// <summary>
        ///  设置折叠角度，通过字符串list
        /// </summary>
        /// <param name="input">list。各角度用“ | ”隔开</param>
        public void SetFoldAngle(List<String> input)
        {
            try
            {
                this.PhaseAngle = new float[input.Count];
                for (int i = 0; i < input.Count; i++)
                    this.PhaseAngle[i] = Convert.ToSingle(input[i]);
            }
            catch
            {
                throw new ArgumentException("折角的设置有错！");
            }
        }

        /// <summary>
        ///  获取当前角度
        /// </summary>
        /// <param name="timeOutPercent">已动画的百分比</param>
        /// <param name="maxAngleStep">最大角度步长，总动画时间的百分比所需要的步数</param>
        /// <returns></returns>
        public float GetCurrentAngle(float timeOutPercent, int maxAngleStep)
        {
            // The step count is never below the number of phases. PhaseAngle must hold at least
            // one entry.
            if (maxAngleStep < this.PhaseAngle.Length)
                maxAngleStep = this.PhaseAngle.Length;
            maxAngleStep -= 1;
            if (timeOutPercent <= 0|| this.PhaseAngle.Length==1)
                return this.PhaseAngle[0];
            else if(timeOutPercent >= 1)
                return this.PhaseAngle[this.PhaseAngle.Length-1];

            // For example, angles {0,45,90} with 2 steps become 3, then 2; at 0.75, resIndex is
            // 1.5, so the result is 45 + 0.5 × 45 = 67.5.
            float resIndex = maxAngleStep * timeOutPercent;
            int index = (int)Math.Floor(resIndex);
            // With more steps than phases, the final angle is reached before progress 1 and then
            // held.
            if (index >= this.PhaseAngle.Length - 1)
                return this.PhaseAngle[this.PhaseAngle.Length - 1];
            return this.PhaseAngle[index] + (resIndex - index) * (this.PhaseAngle[index + 1] - this.PhaseAngle[index]);
        }
    }
}
