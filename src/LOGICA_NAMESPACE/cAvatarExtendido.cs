/*
 * Controls a player character drawn through the animated skinned mesh impostor, which has a
 * looping "corre" and a one-shot "salto". EnJetpack compares each new height with the previous one
 * in ultimaAltura, and emits jetpack particles while the character is rising or holding above the
 * ground. UpdateOthers switches back to "corre" whenever a one-shot animation ends. Automatic
 * local world is switched off, so transforms reach the mesh only through the LocalWorld setter.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
	public class cAvatarExtendido : cPersonaje
	{
		private cBaseExtendida dBaseExtendida;

		private int index;
		private static int _INDEX = 0;

		enum cTipoMovimiento { igual, bajando, subiendo, suelo };
		enum cEstadosJetpack { corriendo, jetpackSubiendo, jetpackSubiendoBucle, jetpackBajando, jetpackBajandoBucle };
		private cEstadosJetpack estadosJetpack;

		private float ultimaAltura;

		public cAvatarExtendido(cBaseExtendida dBaseExtendida, string nombrePadre)
			: base(dBaseExtendida)
		{
			// Each instance takes the next value of the shared static counter, so indexes follow
			// creation order from 0.
			index = _INDEX; _INDEX++;

			this.dBaseExtendida = dBaseExtendida;

			impostor = new cObjeto3DAnimado(dBase, "Mallas/personaje");
			impostor.AutoLocalWorld = false;
			impostor.AutoLocalWorldParaSkinned = false;
			impostor.AsignarTexturaSinDiccionario("Mallas/texturaPersonaje_1");

			impostor.NewAnimation("corre");
			impostor.NewAnimation("salto");

			impostor.Play("corre");

			// A height of 0 counts as ground, so this seeds ultimaAltura with 0, and with null
			// particle systems nothing is emitted.
			EnJetpack(0, cObjeto3D.POSICIONATOMARPORCULO, null, null);
		}

		public void GenerateShadow(Matrix shadow)
		{
            // Any exception from the shadow draw is discarded, so a failure only skips the shadow
            // for that call.
            try{
                impostor.DrawSkinnedPlanarShadowWithMatrix(shadow);
            }
            catch (Exception) { }
		}

		// override local world
		public new Matrix LocalWorld
		{
			get
			{
				return impostor.LocalWorld;
			}
			set
			{
				// The stored matrix turns 180 degrees about Y, lowers by 0.27 and scales by 180
				// before applying value. The mesh gets its own offset and a 1.8 scale, and the
				// getter returns the mesh's matrix, not this one.
				this.localWorld = Matrix.CreateRotationY(MathHelper.ToRadians(180)) * Matrix.CreateTranslation(new Vector3(0f, -0.27f, 0f)) * Matrix.CreateScale(180) * value;

				impostor.LocalWorld =  Matrix.CreateTranslation(new Vector3(24,-30,-10))*Matrix.CreateScale(1.8f) * value;
            }
		}


		protected override void UpdateMovement()
		{
			GestionarPlayer();
		}

		public void Conducir()
		{
			impostor.Play("corre");
		}

		public void Muerto(bool forzar)
		{
			this.dBaseExtendida.FondoPeriodico.Fading = 1.0f;
		}

		public void EnJetpack(float altura, Vector3 posicionjetpack, ParticleSystem3D humoJetpack, ParticleSystem3D fuegoJetpack)
		{
			cTipoMovimiento tipoMovimiento = cTipoMovimiento.igual;

			// Example with ultimaAltura 0.5: a height of 0.3 gives bajando and 0.7 gives subiendo.
			// A height of 0.5 stays igual and then becomes subiendo because it is above 0, and any
			// height at or below 0 gives suelo.
			if (altura < ultimaAltura) 
				tipoMovimiento = cTipoMovimiento.bajando;
			if (altura > ultimaAltura) 
				tipoMovimiento = cTipoMovimiento.subiendo;
			if (altura <= 0) 
				tipoMovimiento = cTipoMovimiento.suelo;
			else
				if (tipoMovimiento == cTipoMovimiento.igual) 
					tipoMovimiento = cTipoMovimiento.subiendo;

			ultimaAltura = altura;

			if (tipoMovimiento == cTipoMovimiento.subiendo)
			{
				EcharHumoJetpack(posicionjetpack, humoJetpack, fuegoJetpack);
			}

			impostor.Play("corre", cObjeto3DAnimado.cActionType.once);
		}

		public void EcharHumoJetpack(Vector3 posicionjetpack, ParticleSystem3D humoJetpack, ParticleSystem3D fuegoJetpack)
		{
			// Only humoJetpack is null-checked, so fuegoJetpack must be non-null whenever
			// humoJetpack is.
			if (humoJetpack != null)
			{
				humoJetpack.AddParticle(posicionjetpack - 0.002f * Vector3.UnitX, -0.09f* Vector3.UnitY - 0.05f * Vector3.UnitX);
				fuegoJetpack.AddParticle(posicionjetpack - 0.002f * Vector3.UnitX, -0.10f * Vector3.UnitY - 0.05f * Vector3.UnitX);
			}
		}

		public void HacerPiruetaConduciendo()
		{
			if (dBase.Random.Next(0, 100) < 50)
				impostor.Play("salto", cObjeto3DAnimado.cActionType.once);
			else
				impostor.Play("salto", cObjeto3DAnimado.cActionType.once);
		}

		private void GestionarPlayer()
		{

		}

		public bool AnimacionActualAcabada
		{
			get
			{
				return impostor.EndState;
			}
		}

		public void ResetearAnimacion()
		{
		}

		protected override void UpdateOthers()
		{
			// Checking before advancing means a finished "salto" switches back to "corre" on this
			// same update.
			if (impostor.EndState)
			{
				Conducir();
			}

			impostor.UpdateUntilEnd();
        }

    }
}
