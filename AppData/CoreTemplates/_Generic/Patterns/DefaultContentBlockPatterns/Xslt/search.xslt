<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="search">
		<div class="search">
			<h2><xsl:value-of select="title"/></h2>
		</div>
	</xsl:template>
</xsl:stylesheet>
