using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Objeto 3D del motor: un Model dibujado con su BasicEffect a través de la cámara activa.
    /// Guarda posición, escala y rotación, y su LocalWorld se puede dar a mano o se reconstruye
    /// antes de dibujar (AutoLocalWorld).
    /// </summary>
    public class cObjeto3D
    {
        #region Enums

        public enum cTipoRender { normal, TRIANGLES, ANIMADA, Animable, especial, texturizado, MATERIAL }

        /// <summary>
        /// NONE is the same value as NoPhy: the game uses both names.
        /// </summary>
        public enum cTipoPhy { NoPhy, NONE = NoPhy, TriangleMesh, Colisionable }

        #endregion

        #region Constantes

        /// <summary>
        /// Posición muy lejana donde se aparcan los objetos que no se usan.
        /// </summary>
        public static readonly Vector3 POSICIONATOMARPORCULO = new Vector3(99999, 99999, 99999);

        /// <summary>
        /// Opacidad de las sombras planas.
        /// </summary>
        private const float ALFA_SOMBRA = 0.5f;

        #endregion

        #region Campos

        private protected cBase dBase;
        private protected Model modelo;
        /// <summary>
        /// Textura puesta a mano (TextureNameWithManualSufix o AsignarTexturaSinDiccionario); null
        /// deja la textura propia del modelo.
        /// </summary>
        private protected Texture2D texturaManual;

        private Matrix[] transformacionesHuesos;

        // Tipo de render y de física: solo se guardan, el dibujo es siempre el del BasicEffect.
        private cTipoRender tipoRender;
        private cTipoPhy tipoPhy;

        protected Matrix localWorld = Matrix.Identity;
        protected Vector3 scale = Vector3.One;
        private Vector3 posicion = Vector3.Zero;
        private Vector3 rotacion = Vector3.Zero;

        private bool autoLocalWorld = true;
        private bool luzActivada = true;
        private float luzMaxima = 1f;
        private RasterizerState cullPorDefecto = RasterizerState.CullCounterClockwise;

        // Normal mapping: no se puede dibujar aquí (no hay compilador de shaders), solo se guardan
        // los valores que se le dan.
        private static int contadorIdsNormalMapping = 0;
        private int idNormalMapping = -1;
        private Vector4 normalMappingColorA;
        private Vector4 normalMappingColorB;
        private float normalMappingValorA;
        private float normalMappingValorB;

        #endregion

        #region Constructores

        public cObjeto3D(cBase dBase, string modelName)
            : this(dBase, modelName, cTipoRender.normal, cTipoPhy.NoPhy)
        {
        }

        public cObjeto3D(cBase dBase, string modelName, cTipoRender tipoRender)
            : this(dBase, modelName, tipoRender, cTipoPhy.NoPhy)
        {
        }

        public cObjeto3D(cBase dBase, string modelName, cTipoRender tipoRender, cTipoPhy tipoPhy)
        {
            this.dBase = dBase;
            this.tipoRender = tipoRender;
            this.tipoPhy = tipoPhy;

            SetModeloDirectamente(dBase.Game.Content.Load<Model>(dBase.GamePrefix + modelName));
        }

        #endregion

        #region Propiedades

        public Vector3 Position
        {
            get { return posicion; }
            set { posicion = value; }
        }

        public float PositionX
        {
            get { return posicion.X; }
            set { posicion.X = value; }
        }

        public float PositionY
        {
            get { return posicion.Y; }
            set { posicion.Y = value; }
        }

        public float PositionZ
        {
            get { return posicion.Z; }
            set { posicion.Z = value; }
        }

        public Vector3 Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        /// <summary>
        /// Rotación en radianes sobre X, Y y Z.
        /// </summary>
        protected Vector3 Rotation
        {
            get { return rotacion; }
            set { rotacion = value; }
        }

        /// <summary>
        /// Cuando es true, LocalWorld se reconstruye con escala, rotación y posición antes de dibujar.
        /// </summary>
        public bool AutoLocalWorld
        {
            get { return autoLocalWorld; }
            set { autoLocalWorld = value; }
        }

        public Matrix LocalWorld
        {
            get { return localWorld; }
            set { localWorld = value; }
        }

        public Vector3 WorldPosition
        {
            get { return localWorld.Translation; }
        }

        /// <summary>
        /// Multiplica el tamaño de las luces 2D asociadas a este objeto (0 las apaga).
        /// </summary>
        public float LuzMaxima
        {
            get { return luzMaxima; }
            set { luzMaxima = value; }
        }

        /// <summary>
        /// Rotación sobre Z que siguen las luces 2D.
        /// </summary>
        public float PlaneRotation
        {
            get { return rotacion.Z; }
        }

        /// <summary>
        /// Iluminación por defecto del BasicEffect.
        /// </summary>
        public bool LightEnabled
        {
            get { return luzActivada; }
            set { luzActivada = value; }
        }

        public RasterizerState DefaultCull
        {
            get { return cullPorDefecto; }
            set { cullPorDefecto = value; }
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Se llama antes de calcular el LocalWorld de cada dibujo; las subclases lo usan para
        /// escribir su propio localWorld.
        /// </summary>
        public virtual void CalculateLocalWorldExtendedBefore()
        {
        }

        public virtual void Draw()
        {
            DibujarModelo(false, Matrix.Identity);
        }

        /// <summary>
        /// Dibuja el modelo aplastado por la matriz de sombra (world * shadow), en negro
        /// semitransparente.
        /// </summary>
        public void DrawShadowWithMatrix(Matrix shadow)
        {
            DibujarModelo(true, shadow);
        }

        /// <summary>
        /// Usa la textura del diccionario con ese nombre exacto (el sufijo ya va en el nombre).
        /// </summary>
        public void TextureNameWithManualSufix(string name)
        {
            texturaManual = dBase.GetTexture(name);
        }

        public void SetModeloDirectamente(Model model)
        {
            modelo = model;
            transformacionesHuesos = new Matrix[model.Bones.Count];
        }

        public void DefineNormalMappingID(int id, Vector4 colorA, Vector4 colorB, float valorA, float valorB)
        {
            idNormalMapping = id;
            GuardarNormalMapping(colorA, colorB, valorA, valorB);
        }

        public void CreateNewNormalMappingID(Vector4 colorA, Vector4 colorB, float valorA, float valorB)
        {
            contadorIdsNormalMapping++;
            idNormalMapping = contadorIdsNormalMapping;
            GuardarNormalMapping(colorA, colorB, valorA, valorB);
        }

        #endregion

        #region Métodos privados

        private void GuardarNormalMapping(Vector4 colorA, Vector4 colorB, float valorA, float valorB)
        {
            normalMappingColorA = colorA;
            normalMappingColorB = colorB;
            normalMappingValorA = valorA;
            normalMappingValorB = valorB;
        }

        private void CalcularLocalWorld()
        {
            CalculateLocalWorldExtendedBefore();

            if (autoLocalWorld)
            {
                localWorld = Matrix.CreateScale(scale)
                    * Matrix.CreateRotationX(rotacion.X)
                    * Matrix.CreateRotationY(rotacion.Y)
                    * Matrix.CreateRotationZ(rotacion.Z)
                    * Matrix.CreateTranslation(posicion);
            }
        }

        /// <summary>
        /// Dibuja cada parte de cada malla con su BasicEffect. Los efectos los comparten todos los
        /// objetos que cargan el mismo modelo, así que cada parte se deja como estaba, y también
        /// los estados del GraphicsDevice (entre medias se dibuja con SpriteBatch).
        /// </summary>
        private void DibujarModelo(bool sombra, Matrix matrizSombra)
        {
            if (modelo == null)
            {
                return;
            }

            cCamera camara = dBase.GetActiveCameraByIndex(0);
            if (camara == null)
            {
                return;
            }

            CalcularLocalWorld();

            GraphicsDevice device = dBase.Game.GraphicsDevice;

            BlendState blendAnterior = device.BlendState;
            DepthStencilState depthAnterior = device.DepthStencilState;
            RasterizerState rasterizerAnterior = device.RasterizerState;

            device.BlendState = BlendState.AlphaBlend;
            // La sombra no escribe profundidad, para no tapar lo que se dibuje después. Con el
            // culling puesto, una malla cerrada aplastada deja una sola capa (las caras de un
            // sentido) y la transparencia no se suma dos veces.
            device.DepthStencilState = sombra ? DepthStencilState.DepthRead : DepthStencilState.Default;
            device.RasterizerState = cullPorDefecto ?? RasterizerState.CullCounterClockwise;

            Matrix view = camara.ViewMatrix;
            Matrix projection = camara.ProjectionMatrix;

            modelo.CopyAbsoluteBoneTransformsTo(transformacionesHuesos);

            foreach (ModelMesh malla in modelo.Meshes)
            {
                Matrix world = transformacionesHuesos[malla.ParentBone.Index] * localWorld;
                if (sombra)
                {
                    world = world * matrizSombra;
                }

                foreach (ModelMeshPart parte in malla.MeshParts)
                {
                    if (parte.PrimitiveCount <= 0 || parte.Effect == null)
                    {
                        continue;
                    }

                    IEffectMatrices matrices = parte.Effect as IEffectMatrices;
                    if (matrices != null)
                    {
                        matrices.World = world;
                        matrices.View = view;
                        matrices.Projection = projection;
                    }

                    BasicEffect efecto = parte.Effect as BasicEffect;
                    if (efecto == null)
                    {
                        DibujarParte(device, parte);
                        continue;
                    }

                    // Estado del efecto compartido, para dejarlo igual al acabar
                    Texture2D texturaAnterior = efecto.Texture;
                    bool texturaActivadaAnterior = efecto.TextureEnabled;
                    bool luzAnterior = efecto.LightingEnabled;
                    Vector3 difusoAnterior = efecto.DiffuseColor;
                    Vector3 emisivoAnterior = efecto.EmissiveColor;
                    float alfaAnterior = efecto.Alpha;

                    if (sombra)
                    {
                        efecto.TextureEnabled = false;
                        efecto.LightingEnabled = false;
                        efecto.DiffuseColor = Vector3.Zero;
                        efecto.EmissiveColor = Vector3.Zero;
                        efecto.Alpha = ALFA_SOMBRA;
                    }
                    else
                    {
                        if (texturaManual != null)
                        {
                            efecto.Texture = texturaManual;
                        }
                        efecto.TextureEnabled = efecto.Texture != null;

                        if (luzActivada)
                        {
                            efecto.EnableDefaultLighting();
                        }
                        else
                        {
                            efecto.LightingEnabled = false;
                        }
                    }

                    DibujarParte(device, parte);

                    efecto.Texture = texturaAnterior;
                    efecto.TextureEnabled = texturaActivadaAnterior;
                    efecto.LightingEnabled = luzAnterior;
                    efecto.DiffuseColor = difusoAnterior;
                    efecto.EmissiveColor = emisivoAnterior;
                    efecto.Alpha = alfaAnterior;
                }
            }

            device.BlendState = blendAnterior;
            device.DepthStencilState = depthAnterior;
            device.RasterizerState = rasterizerAnterior;
        }

        private static void DibujarParte(GraphicsDevice device, ModelMeshPart parte)
        {
            device.SetVertexBuffer(parte.VertexBuffer);
            device.Indices = parte.IndexBuffer;

            foreach (EffectPass pase in parte.Effect.CurrentTechnique.Passes)
            {
                pase.Apply();
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, parte.VertexOffset, parte.StartIndex, parte.PrimitiveCount);
            }
        }

        #endregion
    }
}
