/*
 * SkillSet returns the SkillsData value that matches the weapon type, and WeaponSkillType.None
 * takes the unarmed value: 10 here.
 */
using UnityEngine;
using Vellezo.Dorvevan.Characters.Skills;
using Xunit;

namespace Dorvevan.Tests.Spine
{
    public class SkillSetTests
    {
        [Theory]
        [InlineData(WeaponSkillType.ShortSword, 40)]
        [InlineData(WeaponSkillType.Polearm, 55)]
        [InlineData(WeaponSkillType.AxeMace, 20)]
        [InlineData(WeaponSkillType.None, 10)]
        public void EnemyFightsWithTheSkillOfItsWeapon(WeaponSkillType weapon, int expected)
        {
            var data = ScriptableObject.CreateInstance<SkillsData>()
                .Set("shortSword", 40).Set("polearm", 55).Set("axeMace", 20).Set("unarmed", 10);

            ISkillSet skills = new SkillSet(data);

            Assert.Equal(expected, skills.WeaponSkill(weapon));
        }
    }
}
