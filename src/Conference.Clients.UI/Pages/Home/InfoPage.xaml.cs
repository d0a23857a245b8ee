/*
 * Shows a fixed, bilingual description of one conference activity, chosen by the integer Esp value
 * of the InfoModel passed to the page constructor. The constructor first builds the page from its
 * XAML markup, which the XamlCompilation attribute compiles at build time. A switch then writes a
 * Spanish title and body and an English title and body into four named elements. All text is
 * hard-coded in the switch, so the model supplies only the selector, and the page keeps no state
 * once it is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI.Pages.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPage : ContentPage
    {
        /// <summary>
        /// Reads only the Esp selector from the model and does not store the model, so later
        /// changes to it never update the page. A null model throws a NullReferenceException when
        /// the switch reads esp.Esp, after the markup has already been loaded.
        /// </summary>
        public InfoPage(InfoModel esp)
        {
            // Must run before the switch. It creates the elements from the markup and assigns Esp,
            // Informacion, Ing and Informacion2, so setting their Text before this call would
            // dereference null and throw.
            InitializeComponent();

            // Each case writes the same four elements in the same order: Spanish title, Spanish
            // body, English title, English body. For example, a model whose Esp is 3 ends with
            // Seminario de Inversión Extrajera over its Spanish paragraph and Foreign Investment
            // Seminar over the English one.
            switch (esp.Esp)
            {
                // Selector 1 picks the Aerospace Education Forum. Its paragraphs compare a first
                // forum of 23 institutions and 17 stands with a second one of 48 institutions and
                // 31 stands.
                case 1:

                    // This Esp is the page's own title element, a different object from the
                    // esp.Esp number the switch tests, even though the names match.
                    Esp.Text = "Foro de Educación Aeroespacial";
                    // The Spanish body is a single long literal. Its figures are repeated in the
                    // English body below, so an edit to one needs the same edit in the other.
                    Informacion.Text = "Evento planeado y organizado por el Comité de la DRARIRIA-2015, enfocado a la inclusión de planteles educativos y el apoyo al desarrollo del capital humano mexicano en el sector aeronáutico, mediante coordinaciones realizadas con la Universidad Aeronáutica en Querétaro y representantes del Consejo Mexicano de Educación Aeroespacial (COMEA). En este foro participaron 23 instituciones educativas nacionales con carreras afines al medio aeronáutico, representando a nueve Estados de la República, mediante el establecimiento de 17 stands dentro del pabellón educativo, permitiendo que estudiantes y maestros interactuaran por vez primera con las empresas aeronáuticas más importantes del mundo. Para este segundo foro se logró la participación de 48 Instituciones, (42 nacionales, 4 de Estados Unidos y 2 de Canadá), con carreras afines al medio aeronáutico y aeroespacial, mismas que establecieron 31 stands dentro del pabellón educativo.";
                    
                    // The English title goes into Ing and the English body into Informacion2,
                    // mirroring the Spanish pair set just above.
                    Ing.Text = "Aerospace Education Forum";
                    Informacion2.Text = "An event planned and organized by the Committee of DRARIRIA-2015, focused on the participation of schools, and the support to the Mexican human capital in the aeronautical sector, through the coordination with the Aeronautical University in Queretaro and with representatives of the Mexican Council of Aerospace Education (COMEA). In this forum, 23 national educational institutions participated with related careers to the aeronautical mean, representing nine states of the country, with 17 stands in the education pavilion.This allowed that students and teachers interact for the first time with the most important aeronautical companies of the world. For this second forum, it was achieved the participation of 48 institutions(42 national, 4 from the U.S., and 2 from Canada), with related careers to the aeronautical, and aerospace mean, which participated in 31 stands in the education pavilion.";


                    // C# forbids falling through from one non-empty case into the next, so every
                    // case here ends with break, and removing one stops the file from compiling.
                    break;
                // Selector 2 picks the Cycle of Technical Conferences. The counts of 46 panelists,
                // 36 conferences and 3,112 attendees appear in both language versions and have to
                // change together.
                case 2:

                    Esp.Text = "Ciclo de Conferencias Técnicas";
                    Informacion.Text = "De manera similar al Foro de Educación Aeroespacial, este Ciclo de Conferencias Técnicas, fue iniciativa de la Secretaría de la Defensa Nacional y materializado a través del Comité de la DRARIRIA-2015, a fin de privilegiar el desarrollo de capital humano mexicano en el sector aeronáutico, para elevar los conocimientos del personal técnico, militar y civil de jóvenes estudiantes de las carreras afines que participaron en la DRARIRIA. El éxito del Primer Ciclo, materializado en DRARIRIA - 2015, demandó que se volviera a incluir, privilegiando el desarrollo del capital humano mexicano en el sector aeronáutico, para elevar los conocimientos del personal técnico, militar y civil de jóvenes estudiantes de las carreras afines que tuvieron presencia en la DRARIRIA, contando con la participación de 46 panelistas en 36 conferencias con una afluencia de 3,112 asistentes, entre militares y civiles del ramo aeronáutico y público en general.";
                    
                    Ing.Text = "Cycle of Technical Conferences";
                    Informacion2.Text = "Similar to the Aerospace Education Forum, this cycle of technical conferences was an initiative from the Secretariat of the National Defense, and it was realized through the Committee of DRARIRIA-2015, in order to favor the development of the Mexican human capital in the aeronautical sector, to increase the knowledge of the technical, military and civil personnel of young students from related careers that participated in DRARIRIA. The success of the first cycle, realized in DRARIRIA - 2015, demanded that the cycle was again incorporated in this edition, thus, favoring the development of the Mexican human capital in the aeronautical sector, increasing the knowledge from the technical, military, and civil personnel of young students from related careers that had presence in DRARIRIA.Now it has the participation of 46 panelists in 36 conferences with an influx of 3,112 attendees that can be military or civilian from the aeronautical sector, and general public.";

                    break;

                // Selector 3 picks the Foreign Investment Seminar, whose texts give an estimated
                // attendance of 150 people in both languages.
                case 3:

                    Esp.Text = "Seminario de Inversión Extrajera";
                    Informacion.Text = "Organizado por el Comité de la DRARIRIA-2015 en coordinación con la Secretaría de Economía a través de ProMéxico y la Federación Mexicana de la Industria Aeroespacial (FEMIA), se realizó en el auditorio de la Escuela Militar de Tropas Especialistas de Fuerza Aérea (EMTEFA), y se consideró como “muy exitoso” por los participantes y organizadores, pues se contó con empresarios, directivos y proveedores de la cadena de suministro de las compañías internacionales más importantes del ramo; así como representantes de dependencias del Gobierno Federal, asesores comerciales de algunas embajadas acreditadas en México y Comandantes de Fuerzas Aéreas invitadas, registrándose una afluencia estimada de 150 personas, habiéndose impartido en inglés y español.";

                    Ing.Text = "Foreign Investment Seminar";
                    Informacion2.Text = "It was organized by the Committee of DRARIRIA-2015 in coordination with the Secretariat of Economy through the Mexican Aerospace Industry Federation (FEMIA). It was carry out in the auditorium of the Military School of Specialist Troopers of the Air Force (EMTEFA), and it was considered as “very successful” by the attendees, and organizers because it has the presence of businessmen, executives, and providers of the chain of supply for the most important international companies of the sector, as well as the presence of representatives of dependencies of the Federal Government, commercial consultants from some accredited embassies in Mexico, and commanders of invited Air Forces. It was registered an estimated influx of 150 people, and it was imparted in English, and Spanish.";

                    break;

                // Selector 4, the Rectors Summit, has no description. Both bodies get a short
                // no-information sentence instead of being left with the markup text.
                case 4:

                    Esp.Text = "Cumbre de Rectores";
                    Informacion.Text = "Sin información";

                    Ing.Text = "Rectors Summit";
                    Informacion2.Text = "Without information";

                    break;

                // Selector 5 picks the Aerospace Summit, whose texts describe four discussion
                // panels.
                case 5:

                    Esp.Text = "Cumbre Aeroespacial";
                    Informacion.Text = "Para dar aún mayor realce a la Feria Aeroespacial, se materializó una serie de conferencias con ponentes de alto nivel, que versaron sobre temas aeronáuticos actuales, dirigido a directivos, profesionales y militares relacionados con el medio. Estructurado en cuatro paneles de discusión, se trataron temas relacionados con la aviación en México, seguridad en la aviación y regulación de mercancías peligrosas, la calidad y la cadena de suministros de proveeduría, transporte verde e incluyente y combustibles biodegradables y aeropuertos competitivos en un mundo cambiante.";

                    Ing.Text = "Aerospace Summit";
                    Informacion2.Text = "To enhance the Aerospace Fair, a series of conferences were created with high-level speakers that talk about modern aeronautical topics. This summit is addressed to executives, professionals, and military related to the medium. It is structured in four discussion panels, where there were discussed topics related to the aviation in Mexico, aviation safety, and regulation of hazard merchandise, the quality, and the chain of supplies of suppliers, green and inclusive transportation, biodegradable combustibles, and competitive airports in a changing world.";

                    break;

                // Selector 6 picks the Migration Seminar, using the same four-element pattern as
                // the other cases.
                case 6:

                    Esp.Text = "Seminario de Migración";
                    Informacion.Text = "Este espacio se ha diseñado exclusivamente para las empresas en sectores industriales laterales que cuentan con capacidades tecnológicas adecuadas e interés en identificas oportunidades de negocios en el sector aeroespacial. Interactuar con los actores de más alto nivel, instituciones privadas, gubernamentales y asociaciones industriales favorecerá el entendimiento del sector, de las necesidades prioritarias de las empresas tractoras y el proceso de migración hacia esta cadena de valor.";

                    Ing.Text = "Migration Seminar";
                    Informacion2.Text = "This space was designed exclusively for the companies of lateral industrial sectors that have the adequate technological capacities, and interest in identifying business opportunities in the aerospace sector. Interacting with high-level actors, private, governmental institutions, and industrial associations will favor the understanding of this sector, the principal needs of the leading companies, and the migration process towards this chain of value.";

                    break;

                // Selector 7 sets both titles to the same string, EMEXFRA, so only the two bodies
                // differ between the languages.
                case 7:

                    Esp.Text = "EMEXFRA";
                    Informacion.Text = "Este encuentro tiene por objeto, convertirse en una plataforma que brinde las oportunidades para que los principales líderes del sector aeroespacial de ambos países, establezcan nuevas relaciones en el ámbito comercial, educativo, seguridad y de defensa, a través de la impartición de conocimiento especializado y promoción de nuevas tecnologías e innovación. Dicho encuentro busca además la promoción del trabajo conjunto entre ambas naciones y fortaleces las relaciones existentes entre nuestros gobiernos, empresas y asociaciones. Por lo tanto, se espera que el evento sea determinante para la generación de nuevo acuerdos comerciales, apoyo a la educación, desarrollo de tecnología, creación de empleos y surgimiento de nuevas áreas de especialización compartidas.";

                    Ing.Text = "EMEXFRA";
                    Informacion2.Text = "This encounter has the objective of becoming a platform that provides the opportunities to the principal leaders of the aerospace sector of both countries, and of establishing new relations in the commercial, educational, security and defense sectors, through the impartation of specialized knowledge and the promotion of new technologies and innovation. Said encounter seeks the promotion of the joint work between both nations and the strength of the existing relations between our governments, companies, and associations. Therefore, it is expected that the event is essential to the creation of new commercial agreements, education support, technology development, employment, and the creation of new areas of shared specialization.";
                    
                    break;

                // Selector 8 picks the pilots' safety seminar. The Spanish and English titles are
                // worded differently here, so a title edit must be made in each one.
                case 8:

                    Esp.Text = "Seminario de seguridad del colegio de pilotos";
                    Informacion.Text = "El objetivo principal de este “Encuentro de Seguridad” que  desde hace años el Colegio de pilotos  realiza,  consiste en darle capacitación e instrucción al personal involucrado en el ámbito aeronáutico. La invitación se hace a todas las ramas de aeronáutica ya que acude personal  de aeropuertos, pilotos aviadores civiles y militares, controladores de vuelo y personal de mantenimiento así como autoridades de (SENEAM) Servicio a la Navegación el Espacio Aéreo Mexicano y (CPAM) Colegio de Pilotos Aviadores de México, convirtiéndose así en una oportunidad para fortalecer la seguridad y crear una doctrina preventiva ante incidentes y accidentes durante las operaciones aéreas siendo estas civiles o militares.";

                    Ing.Text = "Safety Seminar from the School of Pilots";
                    Informacion2.Text = "The principal objective of this “safety encounter,” which has been carry out by the School of Pilots for years, consists on the capacitation and instruction to the involved personnel in the aeronautical sector. The invitation is made to all the aeronautical branches due to the fact that it has attendees from airports personnel, civil and military aviation pilots, flight controllers, maintenance personnel, as well as (SENEAM) Service to the Navigation in the Mexican Air Space authorities, and the (CPAM) School of Aviation Pilots of Mexico. Thus, this encounter became an opportunity for strengthen safety and for creating a preventive doctrine before incidents and accidents during air operations, which can be civil or military.";

                    break;

                // Selector 9 picks the Congress of Women Leaders in the Aerospace Sector, the
                // highest value the switch handles.
                case 9:

                    Esp.Text = "Congreso de Mujeres Líderes en el Sector Aeroespacial";
                    Informacion.Text = "Evento planeado y organizado para destacar y dar a conocer ante la comunidad aeronáutica nacional e internacional los puestos que las mujeres ocupan en la sociedad en el sector aeroespacial, aviación civil, militar y empresarial, reflejando la gran importancia de la mujer para el desarrollo económico de México. Se busca que los conferencistas, den a conocer de manera abierta y respetuosa, las Experiencias, Habilidades y Talentos desarrollados a través de su carrera.A demás de representar una Inspiración para las jóvenes mujeres estudiantes de las carreras afines a la aeronáutica, presentando la ruta profesional de las ponentes, como referente de una opción en su futuro profesional, social y económico.";
                    
                    Ing.Text = "Congress of Women Leaders in the Aerospace Sector";
                    Informacion2.Text = "This event is planned and organized to highlight and to make known before the national and international aeronautical community the positions that women occupy in the society in the aerospace sector, civil, military and corporate aviation. This event reflects women’s great importance for the economic development in Mexico. The objective of the speakers is to make known openly and respectfully the experiences, abilities and talents developed through their careers. Moreover, they should represent an inspiration for the young female students of the aeronautical related careers, which present a professional route of the speakers, as an option for a professional, social and economic future.";
                    
                    break;
                // Any other value, such as 0, a negative number or anything above 9, matches no
                // case. No exception is raised, and the four elements keep whatever text the
                // markup gave them.
                default:
                    break;
            }
        }
    }
}
